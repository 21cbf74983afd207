/*
 * Counts driver XP from coins: touching a Coin-tagged trigger adds 75, refreshes the label text
 * and destroys the coin, and OnGUI draws that text on each GUI pass.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DriverXPTracker : MonoBehaviour
{
    public int DriverXP;

    public string DriverXPText;

    public GUISkin mySkin;

    public DriverXPTracker()
    {
        // Matches the zero that DriverXP starts at.
        DriverXPText = "DriverXP: 0";
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter() was called");
        if (other.tag == "Coin")
        {
            Debug.Log("Other object is a coin");
            DriverXP += 75;
            // Rebuilt only when the score changes, so OnGUI just draws the stored string.
            DriverXPText = "DriverXP: " + DriverXP;
            Debug.Log("Score is now " + DriverXP);
            UnityEngine.Object.Destroy(other.gameObject);
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        GUI.Label(new Rect(10f, 30f, 500f, 200f), DriverXPText);
    }

    public virtual void Main()
    {
    }
}
