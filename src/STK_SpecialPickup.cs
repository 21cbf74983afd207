/*
 * Makes a one-time pickup: when a Player-tagged body enters its 3D or 2D trigger, it sends
 * specialPickUpAmount to the "Player Stats" object and then destroys itself.
 */
using UnityEngine;

public class STK_SpecialPickup : MonoBehaviour {

    public int specialPickUpAmount;

    private GameObject statsHolder;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            statsHolder = GameObject.Find("Player Stats");
            // The lookup runs at pickup time, so the stats object only has to exist by then;
            // RequireReceiver logs an error if nothing there handles SpecialPickUp.
            statsHolder.SendMessage
            (
                "SpecialPickUp",               // sending pickup message to get the pickup amount.
                specialPickUpAmount,
                SendMessageOptions.RequireReceiver
            );
            Destroy(gameObject);
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            statsHolder = GameObject.Find("Player Stats");
            statsHolder.SendMessage
            (
                "SpecialPickUp",           // sending pickup message to get the pickup amount.
                specialPickUpAmount,
                SendMessageOptions.RequireReceiver
            );
            Destroy(gameObject);
        }

    }
}
