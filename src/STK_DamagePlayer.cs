/*
 * Sends damage to the "Player Stats" object when a Player-tagged body touches this one, once on
 * first contact and again on every physics step that the contact lasts.
 */
using UnityEngine;

public class STK_DamagePlayer : MonoBehaviour {

    public float damage;
    public float damageOverTime;

    private GameObject healthBar;

    void Start()
    {
        healthBar = GameObject.Find("Player Stats");
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            // DontRequireReceiver means nothing happens if no component there handles ApplyDamage.
            healthBar.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            healthBar.SendMessage("ApplyDamage", damageOverTime, SendMessageOptions.DontRequireReceiver);
        }
    }
}
