/*
 * Turns scene objects on in two stages. City lights and the minimap stone come on 2 seconds after
 * Start, and zones come on 2 seconds after that.
 */
using UnityEngine;
using System.Collections;

public class EnableCitylights : MonoBehaviour
{
    public GameObject Zones;
    public GameObject Citylights;
    public GameObject MinimapStone;
    
    
    void Start()
    {
        StartCoroutine(EnableLater()); 

    }

    IEnumerator EnableLater()
    {
        yield return new WaitForSeconds(2);

        Citylights.SetActive(true);

        MinimapStone.SetActive(true);

         yield return new WaitForSeconds(2);

        Zones.SetActive(true);
    }
}
