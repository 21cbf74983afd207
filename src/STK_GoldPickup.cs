/*
 * Makes a one-time gold pickup: when a Player-tagged body enters its 3D or 2D trigger, it sends
 * goldPickUpAmount to the "Player Stats" object and then destroys itself.
 */
using UnityEngine;

public class STK_GoldPickup : MonoBehaviour {

    public int goldPickUpAmount;

    private GameObject currencyHolder;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            currencyHolder = GameObject.Find("Player Stats");
            // RequireReceiver makes Unity log an error if nothing on "Player Stats" handles
            // GoldPickUp.
            currencyHolder.SendMessage
            (
                "GoldPickUp",               // sending pickup message to get the pickup amount.
                goldPickUpAmount,
                SendMessageOptions.RequireReceiver
            );
            Destroy(gameObject);
        }
        

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            // This sends the same message as the 3D handler, for 2D physics.
            currencyHolder = GameObject.Find("Player Stats");
            currencyHolder.SendMessage
            (
                "GoldPickUp",           // sending pickup message to get the pickup amount.
                goldPickUpAmount,
                SendMessageOptions.RequireReceiver
            );
            Destroy(gameObject);
        }


    }

}
