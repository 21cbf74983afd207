using UnityEngine;
/// <summary>
/// Covers the whole screen with fadeInTexture, its alpha rising from 0 to 1 after Start, so the
/// view fades into that texture.
/// </summary>
public class STK_FadeTextureIn : MonoBehaviour {

    public Texture2D fadeInTexture;         //Texture to be placed over the game view, to simulate a fade to that texture
    public float fadeSpeedIn;               //speed of the fade
    public int drawDepth = -1000;           //draw depth is like placing the texture like in the game view.
    bool alphaWait;
    float alpha;                            // level of transparancy
    float startTime;                        // when the game starts.

	// Use this for initialization
	void Start () {

        startTime = Time.time;              //when the game started. not the actual time when the application started, which is true time
        alphaWait = true;                   //in the beginning we are going to wait
        alpha = 0f;                         //as well as be in the transparent mode.
        fadeIn();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void fadeIn()
    {
       
            // OnGUI only advances alpha while alphaWait is false, so clearing it here starts the
            // fade at once.
            alphaWait = false;

       
    }
    void OnGUI()
    {
    if (!alphaWait) // if we can go out of the waiting mode.
        {
            // fadeSpeedIn acts as a duration: with 2, alpha is 0.5 one second after Start, and
            // Lerp clamps its fraction so alpha holds at 1 afterwards.
            alpha = Mathf.Lerp(0f, 1f, ((Time.time - startTime)/fadeSpeedIn));      // lerping the alpha/transparency between the start mode,
                                                                                    //and the time after the game starts which will basically -> from 0 to 1, divided by the total speed for the fade
        }

        alpha = Mathf.Clamp01(alpha);   //clamping the alpha between 0 and 1, which means that it can only increment between this values
                         
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha); // defining the colors of the fade
        // Lower GUI.depth draws on top, so -1000 puts this overlay above OnGUI scripts with a
        // higher depth.
        GUI.depth = drawDepth;                                                              //depth at which the fade will display

        //drawing the fade

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeInTexture); //the texture that will be displayed. then giving it the size of the off the screen
    }
}
