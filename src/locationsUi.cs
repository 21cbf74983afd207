/*
 * Shows the CityHieghts label when a "Player"-tagged collider enters the trigger and hides it 5
 * seconds after the most recent entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class locationsUi : MonoBehaviour
{
    public GameObject CityHieghts;
    private bool insideTrigger;
    
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                insideTrigger = true;
                
                CityHieghts.SetActive(true);   

              // Restarting the timer here keeps a re-entry within 5 seconds from being cut short
              // by the earlier timer.
              StopAllCoroutines();
              StartCoroutine(HideLabel());  

            }
        }
    
        IEnumerator HideLabel()
        {
            yield return new WaitForSeconds(5);

            CityHieghts.SetActive(false);
        }
}
