using UnityEngine;
/// <summary>
/// Pulses this object's Light between lowIntensity and highIntensity, switching to the other target
/// every resetTime seconds.
/// </summary>
public class LightAdjuster : MonoBehaviour {

    float gameTime;
    public float lowIntensity;   //calling the low light intensity
    public float highIntensity;   //calling the high light intensity
    float targetIntensity;     //the one will chose, it is switch between low and high
    public float smooth = 2f;   //transition time between low and high light intensity
    public float resetTime = 2f;  //time it takes to switch between low and high.
    
    // Use this for initialization
    void Start () {

        targetIntensity = lowIntensity; //so when the game started it starts with the low light intensity

    }
	
	// Update is called once per frame
	void Update () {
        gameTime += 1 * Time.deltaTime; //incremented time since start.
        if (gameTime >= resetTime)  // if we have more time than the reset time.
        {
            gameTime = 0f;   // start the game time with zero time.

            // targetIntensity is only ever assigned from one of the two fields, so exact equality
            // is enough to tell which one to pick next.
            if (targetIntensity == highIntensity)  //if the current target is the high light intensity.
            {
                targetIntensity = lowIntensity; //then we switch the target to the low light intensity.
            } else {
                targetIntensity = highIntensity; //then we are setting the highintensity as the target intensity for that current time frame.
            }
        }

        AdjustLight();
		
	}

    void AdjustLight()
    {
        // Lerp with a per-frame fraction eases toward the target instead of snapping; smooth 2 at
        // 60 fps closes about 1.7% of the remaining gap each frame.
        GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, targetIntensity, Time.deltaTime * (smooth / 2)); //we are lerping between the light's current intensity and the target intensity which 
        //will lerp between low and high, when we are running this game.
    }

}
