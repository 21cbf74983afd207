/*
 * Heals through the "Player Stats" object, which is looked up once in Start: entering the 3D or 2D
 * trigger sends health, and while a Player-tagged body stays inside, healthOverTime is sent on
 * every physics step.
 */
using UnityEngine;

public class STK_HealthPickup : MonoBehaviour {

    public float health;
    public float healthOverTime;
    /// <summary>
    /// When this is false the object stays in the scene and works as a healing zone through the
    /// stay handlers.
    /// </summary>
    public bool destroyOnCollision = true;

    private GameObject healthBar;

    void Start()
    {
        healthBar = GameObject.Find("Player Stats");
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            healthBar.SendMessage
            (
                "ApplyHealth",
                health,
                SendMessageOptions.RequireReceiver
            );
            if (destroyOnCollision == true)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Healing per second depends on the physics step: 0.1 per step at a 0.02 s step gives 5 health
    /// per second.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            healthBar.SendMessage
            (
                "ApplyHealth",
                healthOverTime,
                SendMessageOptions.RequireReceiver
            );
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            healthBar.SendMessage
            (
                "ApplyHealth",
                health,
                SendMessageOptions.RequireReceiver
            );
            if (destroyOnCollision == true)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            healthBar.SendMessage
            (
                "ApplyHealth",
                healthOverTime,
                SendMessageOptions.RequireReceiver
            );
        }
    }


}
