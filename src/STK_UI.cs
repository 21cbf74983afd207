using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable inspector groups holding screen fractions that the menu and pause scripts turn into
/// pixels.
/// </summary>
[System.Serializable]
public class STK_UI {

	#region VARIABLES
	//CLASS STK_UI ///name used in menu and pause scripts///
	//UIText, UILabel, UIButton, UIToggle
	[System.Serializable]
	public class UIText
	{
		/// <summary>
		/// Derived from rotation on each scale pass, so it is hidden from the inspector.
		/// </summary>
		[HideInInspector]
		public Quaternion r = Quaternion.Euler(0, 0, 0);
		public Text text;
		/// <summary>
		/// A fraction of screen height: 0.25 at 1080 high gives font size 270.
		/// </summary>
		[Range(0,0.25f)]
		public float textSize;
		[Header("Rect Transform")]
		public Vector3 rotation;
		[HideInInspector]
		public float x, y, w, h;
		/// <summary>
		/// Multiplied by the full screen width or height, so ±1 puts the element one whole screen
		/// away from the parent's origin.
		/// </summary>
		[Range(-1,1)]
		public float positionX;
		[Range(-1,1)]
		public float positionY;
		[Range(0,1)]
		public float width;
		[Range(0,1)]
		public float height;

		//used to disable auto resize code in script//
		//use when Rect Transform is using anchors//
		public bool disableScriptRectControl;

	}
	[System.Serializable]
	public class UILabel
	{
		[HideInInspector]
		public Quaternion r = Quaternion.Euler(0, 0, 0);
		public Image image;
		public Text text;
		[Range(0,0.25f)]
		public float textSize;
		[Header("Rect Transform")]
		public Vector3 rotation;
		[HideInInspector]
		public float x, y, w, h;
		[Range(-1,1)]
		public float positionX;
		[Range(-1,1)]
		public float positionY;
		[Range(0,1)]
		public float width;
		[Range(0,1)]
		public float height;
			
		//used to disable auto resize code in script//
		//use when Rect Transform is using anchors//
		public bool disableScriptRectControl;
	}
	[System.Serializable]
	public class UIButton
	{
		[HideInInspector]
		public Quaternion r = Quaternion.Euler(0, 0, 0);
		public Image image;
		public Button button;
		public Text text;
		[Range(0,0.25f)]
		public float textSize;
		[Header("Rect Transform")]
		public Vector3 rotation;
		[HideInInspector]
		public float x, y, w, h;
		[Range(-1,1)]
		public float positionX;
		[Range(-1,1)]
		public float positionY;
		[Range(0,1)]
		public float width;
		[Range(0,1)]
		public float height;
		
		//used to disable auto resize code in script//
		//use when Rect Transform is using anchors//
		public bool disableScriptRectControl;
	}
	[System.Serializable]
	public class UIToggle
	{
		[HideInInspector]
		public Quaternion r = Quaternion.Euler(0, 0, 0);
		public Toggle toggle;
		public RectTransform toggleRect;
		public Image image;
		public Image checkMark;
		public Text text;
		[Range(0,0.25f)]
		public float textSize;
		[Header("Rect Transform")]
		public Vector3 rotation;
		[HideInInspector]
		public float x, y, w, h;
		[Range(-1,1)]
		public float positionX;
		[Range(-1,1)]
		public float positionY;
		/// <summary>
		/// Capped at 0.1 because the main menu turns the size into localScale divided by 10. At
		/// 1920 wide, 0.1 gives a scale of 19.2.
		/// </summary>
		[Range(0,0.1f)]
		public float width;
		[Range(0,0.1f)]
		public float height;
		
		//used to disable auto resize code in script//
		//use when Rect Transform is using anchors//
		public bool disableScriptRectControl;
	}
	#endregion
}
