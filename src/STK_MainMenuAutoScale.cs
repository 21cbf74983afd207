/*
 * Drives a main menu built from STK_UI wrappers. Start first sizes and places each widget from
 * screen fractions, then restores the saved audio toggle and quality level from PlayerPrefs and
 * shows the quality name. The public methods are button handlers: they swap which widgets are
 * active, load a scene by name, or step the quality level and save it. Scaling passes each widget
 * through a shared private slot (type1, type2 or type3), which the matching CalculateScale1/2/3
 * method reads. Because of ExecuteInEditMode, Start also runs in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class STK_MainMenuAutoScale : MonoBehaviour {
	
	//CLASS STK_UI -> UIText, UILabel, UIButton, UIToggle
	
	#region VARIABLES
	                                                                                    //PUBLIC VARIABLES
	[Header("Prefab Settings")]
	public string qualityTextPrefix; //set the quality text to display from menu
	private string qualityString;
	public string playSceneName; //used to load the main scene
	public string levelSelectSceneName; //used to load the level select scene

	[Header("Main Menu UI")]
	public GUIText loadingText;
	public GUITexture loadingTexture;
	public STK_UI.UIButton playButton;
	public STK_UI.UIButton levelSelectButton;
	public STK_UI.UIButton optionsButton;
	public STK_UI.UIButton quitButton;

	[Header("Options Menu UI")]
	public STK_UI.UIText audioLabel;
	public STK_UI.UIToggle audioToggle;
	public STK_UI.UIText qualityLabel;
	public STK_UI.UIButton qualityUpButton;
	public STK_UI.UIButton qualityDownButton;
	public STK_UI.UIButton backButton;
																						//PRIVATE VARIABLES
	
	private STK_UI.UIButton type1;
	/// <summary>
	/// Shared slots that CalculateScale fills before each CalculateScale1/2/3 call; a slot that is
	/// still null makes that call return at once.
	/// </summary>
	private STK_UI.UIToggle type2;
	private STK_UI.UIText type3;
	
	#endregion
	
	#region FUNCTIONS
	void Start () {
	CalculateScale();
		
		// A stored value other than "ON" or "OFF" matches neither test, so the toggle keeps its
		// scene value; UpdateAudio below then saves whatever state the toggle holds.
		if( PlayerPrefs.GetString("Audio", "ON") == "OFF")
		{
			audioToggle.toggle.isOn = false;
		}
		if( PlayerPrefs.GetString("Audio", "ON") == "ON")
		{
			audioToggle.toggle.isOn = true;
		}
		// With no saved key the current quality level is kept. Passing true also applies expensive
		// changes such as anti-aliasing.
		int tmpQuality = PlayerPrefs.GetInt("Quality", QualitySettings.GetQualityLevel());
		QualitySettings.SetQualityLevel(tmpQuality, true);
		// QualitySettings.names is indexed by the current level, so level 2 shows the prefix
		// followed by the third name in the list.
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		
		// Applies the toggle to AudioListener.pause and writes it back to PlayerPrefs, so a
		// missing "Audio" key becomes stored after the first run.
		UpdateAudio();
	}
	
	void Update () {
	}
	
	#region PRIVATE METHODS
	
	#region AUDIO CONTROL
	private void PauseAllAudio ()
	{
		AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		for (int i = 0; i < audioSources.Length; i++)
		{
			audioSources[i].Pause();
		}
	}
	private void ResumeAllAudio ()
	{
		AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		for (int i = 0; i < audioSources.Length; i++)
		{
			audioSources[i].Play();
		}
	}
	#endregion
	#endregion
	
	#region PUBLIC METHODS
	//LEVEL LOADING
	public void PlayButton()
	{
		// Hides the four main buttons and shows the loading texture and text; LoadLevel then
		// replaces the scene, so nothing here hides them again.
		playButton.button.gameObject.SetActive(false);
		levelSelectButton.button.gameObject.SetActive(false);
		optionsButton.button.gameObject.SetActive(false);
		quitButton.button.gameObject.SetActive(false);
		
		loadingTexture.gameObject.SetActive(true);
		loadingText.gameObject.SetActive(true);
		
		Application.LoadLevel(playSceneName);
	}
	
	//GRAPHIC QUALITY
	public void QualityUp()
	{
		// The label is rebuilt from the level actually reached, not assumed to be one step up, so
		// it stays correct when IncreaseLevel cannot go higher.
		QualitySettings.IncreaseLevel();
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		// The saved index is what Start passes to SetQualityLevel on the next load.
		PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	}
	public void QualityDown()
	{
		QualitySettings.DecreaseLevel();
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	}
	
	//SETTINGS BUTTON
	public void OptionsButton()
	{
		// Swaps the main buttons for the options widgets; BackButton reverses exactly these
		// activations.
		playButton.button.gameObject.SetActive(false);
		levelSelectButton.button.gameObject.SetActive(false);
		optionsButton.button.gameObject.SetActive(false);
		quitButton.button.gameObject.SetActive(false);
		
		backButton.button.gameObject.SetActive(true);
		audioToggle.toggle.gameObject.SetActive(true);
		qualityDownButton.button.gameObject.SetActive(true);
		qualityUpButton.button.gameObject.SetActive(true);
		audioLabel.text.gameObject.SetActive(true);
		qualityLabel.text.gameObject.SetActive(true);
	}
	
	//BACK BUTTON
	public void BackButton()
	{
		backButton.button.gameObject.SetActive(false);
		audioLabel.text.gameObject.SetActive(false);
		qualityLabel.text.gameObject.SetActive(false);
		audioToggle.toggle.gameObject.SetActive(false);
		qualityDownButton.button.gameObject.SetActive(false);
		qualityUpButton.button.gameObject.SetActive(false);
		
		playButton.button.gameObject.SetActive(true);
		levelSelectButton.button.gameObject.SetActive(true);
		optionsButton.button.gameObject.SetActive(true);
		quitButton.button.gameObject.SetActive(true);
	}
	
	//AUDIO
	public void UpdateAudio()
	{
		if(audioToggle.toggle.isOn == true)
		{
			//mute audio listener off
			AudioListener.pause = false;
			//sets Audio to ON in PlayerPrefs
			PlayerPrefs.SetString("Audio", "ON");

		}
		else if(audioToggle.toggle.isOn == false)
		{
			//mute audio listener on
			AudioListener.pause = true;
			//sets Audio to OFF in PlayerPrefs
			PlayerPrefs.SetString("Audio", "OFF");
		}
	}
	#endregion
	
	#endregion

	#region LEVEL SELECT
	/// <summary>
	/// Same sequence as PlayButton, but it loads levelSelectSceneName.
	/// </summary>
	public void LevelSelectButton()
	{
		playButton.button.gameObject.SetActive(false);
		levelSelectButton.button.gameObject.SetActive(false);
		optionsButton.button.gameObject.SetActive(false);
		quitButton.button.gameObject.SetActive(false);
		
		loadingTexture.gameObject.SetActive(true);
		loadingText.gameObject.SetActive(true);
		
		Application.LoadLevel(levelSelectSceneName);
	}
	#endregion

	#region CALCULATE SCALE
	/// <summary>
	/// A widget is put in its slot only when its disableScriptRectControl is false, and the slot is
	/// not cleared between steps. When a flag is set, the slot still holds the previous widget, and
	/// the following call applies that widget's layout again. When the first button's flag is set,
	/// the slot is still null and the call does nothing.
	/// </summary>
	private void CalculateScale()
	{	///////////////////////////////
		///////////SCALE BUTTONS//////
		/////////////////////////////
		if(!playButton.disableScriptRectControl)
		{type1 = playButton;
		}
		CalculateScale1();
		if (!levelSelectButton.disableScriptRectControl)
		{
			type1 = levelSelectButton;
		}
		CalculateScale1();
		if(!optionsButton.disableScriptRectControl)
		{type1 = optionsButton;
		}
		CalculateScale1();
		if(!quitButton.disableScriptRectControl)
		{type1 = quitButton;
		}
		CalculateScale1();
		if(!backButton.disableScriptRectControl)
		{type1 = backButton;
		}
		CalculateScale1();
		if(!qualityUpButton.disableScriptRectControl)
		{type1 = qualityUpButton;
		}
		CalculateScale1();
		if(!qualityDownButton.disableScriptRectControl)
		{type1 = qualityDownButton;
		}
		CalculateScale1();
		
		///////////////////////////////
		///////SCALE TOGGLES/////////
		/////////////////////////////
		if(!audioToggle.disableScriptRectControl)
		{type2 = audioToggle;
		}
		CalculateScale2();
		
		///////////////////////////////
		////////SCALE LABELS/////////
		/////////////////////////////
		if(!qualityLabel.disableScriptRectControl)
		{type3 = qualityLabel;
		}
		CalculateScale3();
		if(!audioLabel.disableScriptRectControl)
		{type3 = audioLabel;
		}
		CalculateScale3();
		
		//stop extra rendering
		type1 = null;
		type3 = null;
	}
	/// <summary>
	/// Lays out the toggle through toggleRect, setting localScale rather than sizeDelta, and sets
	/// no font size. The pixel size is divided by 10 and the position is halved. For example, at
	/// 1920x1080 with width 0.05 and positionX 0.5: w = 96, so scale x = 9.6; x = 960, so local x =
	/// 480.
	/// </summary>
	private void CalculateScale2()
	{	//rect transform
		if(type2 == null)
		{
			return;
		}
		type2.w = Screen.width * type2.width; 
		type2.h = Screen.height * type2.height; 
		type2.x = Screen.width * type2.positionX; 
		type2.y = Screen.height * type2.positionY; 
		type2.toggleRect.localScale = new Vector2(type2.w/10, type2.h/10); 
		type2.toggleRect.localPosition = new Vector3(type2.x/2, type2.y/2, 0); 
		//set rotation
		type2.r = Quaternion.Euler(type2.rotation.x, type2.rotation.y, type2.rotation.z); 
		type2.toggleRect.localRotation = type2.r;
	}
	private void CalculateScale3()
	{	//set text size
		if(type3 == null)
		{
			return;
		}
		// Font size follows the screen height. A textSize of 0.05 at 1080 px gives 54, and the int
		// cast drops any fraction.
		float s = Screen.height * type3.textSize; 
		type3.text.fontSize = (int)(s); 
		//rect transform
		type3.w = Screen.width * type3.width; 
		type3.h = Screen.height * type3.height; 
		type3.x = Screen.width * type3.positionX; 
		type3.y = Screen.height * type3.positionY; 
		type3.text.rectTransform.sizeDelta = new Vector2(type3.w, type3.h); 
		type3.text.rectTransform.localPosition = new Vector3(type3.x , type3.y , 0); 
		//set rotation
		type3.r = Quaternion.Euler(type3.rotation.x, type3.rotation.y, type3.rotation.z); 
		type3.text.rectTransform.localRotation = type3.r;
	}
	/// <summary>
	/// Same steps as CalculateScale3, except that the size, position and rotation go to the
	/// button's image RectTransform while the font size goes to its text.
	/// </summary>
	private void CalculateScale1()
	{	//set text size
		if(type1 == null)
		{
			return;
		}
		float s = Screen.height * type1.textSize; 
		type1.text.fontSize = (int)(s); 
		//rect transform
		type1.w = Screen.width * type1.width; 
		type1.h = Screen.height * type1.height; 
		type1.x = Screen.width * type1.positionX; 
		type1.y = Screen.height * type1.positionY; 
		type1.image.rectTransform.sizeDelta = new Vector2(type1.w, type1.h); 
		type1.image.rectTransform.localPosition = new Vector3(type1.x , type1.y , 0); 
		//set rotation
		type1.r = Quaternion.Euler(type1.rotation.x, type1.rotation.y, type1.rotation.z); 
		type1.image.rectTransform.localRotation = type1.r;
	}
	#endregion
}
