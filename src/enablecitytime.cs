/*
 * Five seconds after Start, enables the UniStormTimeEventExample_Mobile component on the scene
 * object named "Citylights".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enablecitytime : MonoBehaviour
{
public GameObject Citylights;
    void Start()
    {
        
    StartCoroutine(EnableLater());

    }

            IEnumerator EnableLater()
        {
            yield return new WaitForSeconds(5); 

        // GameObject.Find skips inactive objects, so "Citylights" must be active at this moment.
        GameObject.Find("Citylights").GetComponent<UniStormTimeEventExample_Mobile>().enabled = true;
    }
}
