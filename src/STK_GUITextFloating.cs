using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score text that rises and fades over duration seconds, then destroys itself.
/// </summary>
public class STK_GUITextFloating : MonoBehaviour {

    public float alpha;
    public Color color = new Vector4(0.8f, 0.8f, 0.0f, 1);       // RGB color, and the last is the transparency
    public float scroll = 0.05f;            // defines the speed of the text
    public float duration = 1.5f;           // how long til it fades, and disappears

    private Vector3 pos;                    // current position of the object
    private Color newColor;                 // temporary storage for our color

    // Use this for initialization
    void Start () {

	pos = transform.position;               // starts the animation, from the current position that it spawns in.
    newColor = color;                       // keeps the colors
        GetComponent<GUIText>().material.color = color;     // sets the transparancy
    alpha = 1;                              // fully visibel
    }
	
	// Update is called once per frame
	void Update () {

        if (alpha > 0)                              //setting up 2 if statements, one for the scrolling up the screen and it fades off until it reaches alpha and then destroys
        {
            // GUIText reads its position as viewport fractions, so scroll 0.05 lifts the text by
            // 5% of the screen height per second.
            pos.y += scroll * Time.deltaTime;       // so every pixel increases until it sets on idle
            transform.position = pos;

            // With duration 1.5, alpha loses about 0.67 per second and reaches 0 after 1.5 s; the
            // object is removed on the following frame.
            alpha -= Time.deltaTime / duration;     // then it fades slowly away

            newColor.a = alpha;                     // passing alpha into the color

            GetComponent<GUIText>().material.color = newColor;  // new color value animates the alpha transparancy over time.

        }
        else
        {
            Destroy(gameObject);


        }
      
	
	}
}
