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

            StartCoroutine(showla());  

        }
    }

    /// <summary>
    /// Each entry starts its own timer, so re-entering within 5 seconds does not extend the earlier
    /// hide time.
    /// </summary>
    IEnumerator showla()
    {
        yield return new WaitForSeconds(5);

        Downtown.SetActive(false);
    }
}
