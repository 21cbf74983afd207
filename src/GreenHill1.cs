/*
 * Shows the GreenHill label when a "Player"-tagged collider enters the trigger and hides it 5
 * seconds after the latest entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GreenHill1 : MonoBehaviour
{
    
    public GameObject GreenHill; 
    private bool insideTrigger;

    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            insideTrigger = true;
            
            GreenHill.SetActive(true);  

          // Stopping the running timer first means an earlier timer cannot hide the label before 5
          // seconds have passed since this entry.
          StopAllCoroutines();
          StartCoroutine(HideLabel());  

        }
    }

    IEnumerator HideLabel()
    {
        yield return new WaitForSeconds(5);

        GreenHill.SetActive(false);
    }
}
