/*
 * Makes sure the scene has an EventSystem: at the end of the first frame, spawns the assigned
 * prefab if none is found.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour {

        public GameObject eventSystem;
	// Use this for initialization
	private IEnumerator Start () {
            yield return new WaitForEndOfFrame();
		if (!FindObjectOfType<EventSystem>())
		{
			Instantiate(eventSystem);
		}
	}
}
