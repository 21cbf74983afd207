using UnityEngine;

/// <summary>
/// Hands experience to ApplyExp on "Player Stats" when the Player touches it, then removes itself;
/// the 3D and 2D triggers do the same.
/// </summary>
public class STK_ExperiencePickup : MonoBehaviour {

    public int experience;

    private GameObject STK_ExperienceAndLevelSystem;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            STK_ExperienceAndLevelSystem = GameObject.Find("Player Stats");
            // ApplyExp only adds while exp is below requiredExp, so once that is reached this
            // pickup is still consumed with no gain.
            STK_ExperienceAndLevelSystem.SendMessage
            (
                "ApplyExp",                 // message reciever for experience exchange;
                experience,                 // defines the amount
                SendMessageOptions.RequireReceiver      // the other script has to receive the message.
            );

            Destroy(gameObject);        // remove the yellow gold from the level, like it was accumulated by the player.

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            STK_ExperienceAndLevelSystem = GameObject.Find("Player Stats");
            STK_ExperienceAndLevelSystem.SendMessage
                (
                    "ApplyExp",                 // message reciever for experience exchange;
                    experience,                 // defines the amount
                    SendMessageOptions.RequireReceiver      // the other script has to receive the message.
                );

            Destroy(gameObject);        // remove the yellow gold from the level, like it was accumulated by the player.
        }
    }


}
