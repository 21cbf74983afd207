using UnityEngine;

public class ER_AudioDestroy: MonoBehaviour {      //this class is to destroy the audio object

    AudioSource audioRef;       //audiosource instance

	// Use this for initialization
	void Start () {

        audioRef = GetComponent<AudioSource>(); //gets the audio source that we add to the primitive audio player in the inspector
	
	}
	
	// Update is called once per frame
	void Update () {

        // Checked from the first frame on, so the source must already be playing then, or the
        // object is removed at once.
        if (!audioRef.isPlaying)    //when the audio is no longer playing from the default audioplayer and the primitive
        {
            Destroy(gameObject);    //we should destroy the object
        }
	}
}
