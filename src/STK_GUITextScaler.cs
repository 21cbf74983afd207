using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class STK_GUITextScaler : MonoBehaviour {

    [Range(0.0f, 1.0f)]

    public float textScaleSlider;       // used to scale the text

	// Use this for initialization
	void Awake () {
      
        // Font size follows screen height: 0.05 on a 1080-pixel screen gives 54, set once in
        // Awake.
        float gTextFontSize = Screen.height * textScaleSlider;      // take your text scaler and multiple by your screens height
      
        gameObject.GetComponent<GUIText>().fontSize = (int)gTextFontSize;       // so the text fontsize will be the vlaue of the gTexfonsize.
           
    }
	
	// Update is called once per frame
	void Update () {

     
    }
}
