/*
 * Turns a lights object on or off and swaps which of two on/off objects is shown; ActiveLights
 * shows lightsoff and DeActiveLights shows lightson.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchlights : MonoBehaviour
{
    public GameObject lights;
	public GameObject lightson;
	public GameObject lightsoff;
    void Start()
    {
        
    }
	public void ActiveLights() {

		lights.SetActive(true);
		lightsoff.SetActive(true);
		lightson.SetActive(false);

		}

		
	public void DeActiveLights() {

		lights.SetActive(false);
		lightson.SetActive(true);
		lightsoff.SetActive(false);


		}
}
