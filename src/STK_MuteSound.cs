/*
 * Applies the saved audio preference on load: only a stored "OFF" pauses the listener, and a
 * missing key counts as on.
 */
using UnityEngine;

public class STK_MuteSound : MonoBehaviour {
	
	#region FUNCTIONS
	void Awake () {
		if (PlayerPrefs.GetString("Audio", "ON") == "OFF")
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
	}
	#endregion
}
