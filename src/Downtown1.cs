using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Downtown1 : MonoBehaviour
{
    
    public GameObject Downtown; 
    private bool insideTrigger;

    void Start()
    {

    }

    /// <summary>
    /// Only colliders tagged "Player" show the label. It hides again 5 seconds after each entry.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            insideTrigger = true;
            
            Downtown.SetActive(true);  

            StopAllCoroutines();
            StartCoroutine(HideLabel());  

        }
    }

    /// <summary>
    /// Each entry stops the earlier timer, so the label hides 5 seconds after the latest entry.
    /// </summary>
    IEnumerator HideLabel()
    {
        yield return new WaitForSeconds(5);

        Downtown.SetActive(false);
    }
}
