/*
 * Acts as a speed camera. When a "Player"-tagged collider enters, it reads the "Speed Text" label,
 * and on a match it turns on a flash and a fine notice. It also takes 2500 from LoacationCanvas's
 * PlayerMoney and hides both objects 3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Vehicles.Car
{
public class SpeedCheck : MonoBehaviour
{
    public Text speedText;
    private bool insideTrigger;
    public GameObject flashlight;
    public GameObject LoacationCanvas;
    public GameObject ShowSpeedingfine;
    public int carspeed; 


    

    void Start()
    {
        // Looked up by scene name at Start, replacing any Inspector value; that object must exist
        // and be active at that point.
        speedText = GameObject.Find("Speed Text").GetComponent<UnityEngine.UI.Text>();
    }

    /// <summary>
    /// A "Player"-tagged collider entering the trigger sets off the camera when the speed text reads "31".
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            insideTrigger = true;

            CheckSpeed();
        }
    }

    void CheckSpeed()
    {
    // A string comparison, so "30" or "32" never triggers; only this exact text does.
    if (speedText.GetComponent<UnityEngine.UI.Text>().text == "31") 
    {
        Debug.Log("speeding");

        flashlight.SetActive(true);

        ShowSpeedingfine.SetActive(true);

        LoacationCanvas.GetComponent<PlayerMoney>().subtractMoney (2500);

        // Each hit starts its own 3-second timer; earlier timers are not stopped.
        StartCoroutine(flash());
    }
    }
    IEnumerator flash()
    {
        yield return new WaitForSeconds(3);

        flashlight.SetActive(false);

        ShowSpeedingfine.SetActive(false);
    }
}
}
