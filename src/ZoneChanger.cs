/*
 * When a "Player"-tagged collider enters this trigger, writes zoneName into the header text of the
 * minimap found by the "Minimap" tag at Start.
 */
using UnityEngine;

public class ZoneChanger : MonoBehaviour
{
		uGUIMinimap uGUIMinimap;
 	public string zoneName;
          
	void Start ()
	{
			this.uGUIMinimap = GameObject.FindGameObjectWithTag("Minimap").GetComponent<uGUIMinimap>();
	}

	void OnTriggerEnter(Collider other)
		{
		if (other.tag == "Player")
			{
			this.uGUIMinimap.headerAreaText.text = zoneName;
				
			}
		}
}
