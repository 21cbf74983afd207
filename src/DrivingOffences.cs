/*
 * When a "Player"-tagged collider enters this trigger, shows a fine notice, takes 2500 from the
 * PlayerMoney on LoacationCanvas, and hides the notice 2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrivingOffences : MonoBehaviour
{
    private bool insideTrigger;

    public GameObject LoacationCanvas;

    public GameObject ShowTrafficFine;

 void Start()
 {

 }

 void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            insideTrigger = true;

            ShowTrafficFine.SetActive(true);
     
           // Every entry charges again, and the balance can drop below zero because subtractMoney
           // does not clamp.
           LoacationCanvas.GetComponent<PlayerMoney>().subtractMoney (2500);

        // Earlier timers keep running, so an older one can hide a notice shown by a later entry.
        StartCoroutine(HideFine());

        }
    }

    IEnumerator HideFine()
    {
        yield return new WaitForSeconds(2);

        ShowTrafficFine.SetActive(false);
    }

}
