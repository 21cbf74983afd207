/*
 * Runs an in-game pause menu built from STK_UI wrappers. PauseButton, or the Escape key when
 * pauseOnESC is set, switches between PauseGame and ResumeGame, and gamePaused records which one
 * ran last. Those two set Time.timeScale to 0 or 1, pause or unpause every AudioSource, and show
 * or hide the pause panel. The options panel steps the quality level and toggles audio, storing
 * them under the same "Quality" and "Audio" PlayerPrefs keys the main menu reads. Start lays out
 * widgets from screen fractions through the shared type1/2/3 slots, then restores those
 * preferences.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class STK_Pause : MonoBehaviour {
	
	//CLASS STK_UI -> UIText, UILabel, UIButton, UIToggle
	
	#region VARIABLES
	                                                                                //PUBLIC VARIABLES
	[Header("Prefab Settings")]
	public bool pauseOnESC; //used to toggle pause/ unpause with ESC key
	/// <summary>
	/// Starts false; only PauseGame and ResumeGame change it.
	/// </summary>
	private bool gamePaused; //used to keep track of pause state
	public string menuSceneName; //string to load main env
	public string qualityTextPrefix; //set the quality text to display from menu
	private string qualityString;
	
	[Header("Pause Menu UI")]
	public Image backgroundImage; //large background image that is turned on when pause is pressed
	public STK_UI.UIButton pauseButton;
	public STK_UI.UIButton optionsButton;
	public STK_UI.UIButton restartButton;
	public STK_UI.UIButton mainMenuButton;
	public STK_UI.UIButton quitButton;
	
	
	[Header("Options Menu UI")]
	public STK_UI.UIText audioLabel;
	public STK_UI.UIToggle audioToggle;
	public STK_UI.UIText qualityLabel;
	public STK_UI.UIButton qualityUpButton;
	public STK_UI.UIButton qualityDownButton;
	public STK_UI.UIButton backButton;
																					//PRIVATE VARIABLES
	
	private STK_UI.UIButton type1; //private class var to be used when calling scale function
	/// <summary>
	/// A null slot makes its CalculateScale call return at once; CalculateScale clears all three
	/// slots when it finishes.
	/// </summary>
	private STK_UI.UIToggle type2; //private class var to be used when calling scale function
	private STK_UI.UIText type3; //private class var to be used when calling scale function
	
	#endregion
	
	#region FUNCTIONS
	
	void Start () {
		CalculateScale();
		
		// Any stored value other than "ON" or "OFF" leaves the toggle at its scene value, and
		// UpdateAudio then saves that state.
		if(PlayerPrefs.GetString("Audio", "ON") == "OFF")
		{
			audioToggle.toggle.isOn = false;
		}
		if(PlayerPrefs.GetString("Audio", "ON") == "ON")
		{
			audioToggle.toggle.isOn = true;
		}
		int tmpQuality = PlayerPrefs.GetInt("Quality", QualitySettings.GetQualityLevel());
		QualitySettings.SetQualityLevel(tmpQuality, true);
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		
		UpdateAudio();
		// RestartButton reloads the scene without touching timeScale, so without this reset a
		// restart made while paused would open frozen at 0.
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Only the pause panel's own buttons are shown; pauseButton is left as it is, so it can call
	/// PauseButton again to resume.
	/// </summary>
	void PauseGame ()
	{
		gamePaused = true;
		// With timeScale at 0, FixedUpdate and deltaTime-based motion stop, but Update still runs,
		// so the Escape check can still resume the game.
		Time.timeScale = 0f;
		PauseAllAudio();
		
		backgroundImage.gameObject.SetActive(true);
		optionsButton.button.gameObject.SetActive(true);
		restartButton.button.gameObject.SetActive(true);
		mainMenuButton.button.gameObject.SetActive(true);
		quitButton.button.gameObject.SetActive(true);
	}
	/// <summary>
	/// Reverses PauseGame: closes the options panel, hides the pause panel, sets the time scale
	/// back to 1 and resumes the paused audio sources.
	/// </summary>
	void ResumeGame ()
	{
		// BackButton closes the options widgets but also re-enables the pause buttons and
		// pauseButton. The lines below hide the pause buttons again, leaving only pauseButton
		// visible.
		BackButton();
		optionsButton.button.gameObject.SetActive(false);
		restartButton.button.gameObject.SetActive(false);
		mainMenuButton.button.gameObject.SetActive(false);
		quitButton.button.gameObject.SetActive(false);
		backgroundImage.gameObject.SetActive(false);
		gamePaused = false;
		
		Time.timeScale = 1f;
		// UnPause continues each paused source from where it stopped instead of restarting it.
		ResumeAllAudio();
	}
	
	#region PRIVATE METHODS
	
	#region AUDIO CONTROL
	private void PauseAllAudio ()
	{
		// FindObjectsOfType returns only active objects, so a source on an inactive object is
		// neither paused here nor unpaused later.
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
			audioSources[i].UnPause();
		}
	}
	#endregion
	
	#endregion
	
	#region PUBLIC METHODS
	public void QualityUp()
	{
		QualitySettings.IncreaseLevel();
		// The label reads back the level actually reached, so pressing at the top level just
		// rewrites the same name and saved value.
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	}
	public void QualityDown()
	{
		// Mirrors QualityUp; the saved index is what Start applies on the next load.
		QualitySettings.DecreaseLevel();
		qualityString = qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
		qualityLabel.text.text = qualityString;
		PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	}
	
	//PAUSE BUTTON
	public void PauseButton()
	{
		// Same switch as the Escape handler in Update, so the button and the key can be mixed
		// freely.
		if( gamePaused == true)
		{
			ResumeGame();
		}
		else if( gamePaused == false)
		{
			PauseGame();
		}
	}
	
	//SETTINGS BUTTON
	public void OptionsButton()
	{
		// Also hides pauseButton. While options are open, the panel is closed by BackButton, or by
		// Escape, because ResumeGame calls BackButton first.
		pauseButton.button.gameObject.SetActive(false);
		optionsButton.button.gameObject.SetActive(false);
		restartButton.button.gameObject.SetActive(false);
		mainMenuButton.button.gameObject.SetActive(false);
		quitButton.button.gameObject.SetActive(false);
		
		backButton.button.gameObject.SetActive(true);
		audioToggle.toggle.gameObject.SetActive(true);
		qualityDownButton.button.gameObject.SetActive(true);
		qualityUpButton.button.gameObject.SetActive(true);
		audioLabel.text.gameObject.SetActive(true);
		qualityLabel.text.gameObject.SetActive(true);
	}
	
	//RESTART BUTTON
	public void RestartButton()
	{
		// Reloads the current scene by index. timeScale is still 0 here, and this script's Start
		// in the reloaded scene sets it back to 1.
		Application.LoadLevel( Application.loadedLevel);
	}
	
	//MAIN MENU BUTTON
	public void MainMenuButton()
	{
		// Reset before loading because neither main menu script sets timeScale, so the menu would
		// otherwise open frozen.
		Time.timeScale = 1f;
		Application.LoadLevel(menuSceneName);
	}
	
	//QUIT BUTTON
	public void QuitGameButton()
	{
		// Application.Quit has no effect when running inside the editor.
		Application.Quit();
	}
	
	//BACK BUTTON
	public void BackButton()
	{
		backButton.button.gameObject.SetActive(false);
		// Restores pauseButton, which OptionsButton hid.
		pauseButton.button.gameObject.SetActive(true);
		audioLabel.text.gameObject.SetActive(false);
		qualityLabel.text.gameObject.SetActive(false);
		audioToggle.toggle.gameObject.SetActive(false);
		qualityDownButton.button.gameObject.SetActive(false);
		qualityUpButton.button.gameObject.SetActive(false);
		
		optionsButton.button.gameObject.SetActive(true);
		restartButton.button.gameObject.SetActive(true);
		mainMenuButton.button.gameObject.SetActive(true);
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
			
			if(gamePaused == true)
			{
			//shuts the music back off manually if toggled back on while paused
				PauseAllAudio();
			}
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
	
	#region CALCULATE SCALE
	/// <summary>
	/// Same slot pattern as in the main menu. A widget whose disableScriptRectControl is set leaves
	/// the previous widget in the slot, and the next call lays that widget out again. All three
	/// slots are cleared at the end.
	/// </summary>
	private void CalculateScale()
	{	///////////////////////////////
		///////////SCALE BUTTONS//////
		/////////////////////////////
		if(!pauseButton.disableScriptRectControl)
		{type1 = pauseButton;
		}
		CalculateScale1();
		if(!optionsButton.disableScriptRectControl)
		{type1 = optionsButton;
		}
		CalculateScale1();
		if(!restartButton.disableScriptRectControl)
		{type1 = restartButton;
		}
		CalculateScale1();
		if(!mainMenuButton.disableScriptRectControl)
		{type1 = mainMenuButton;
		}
		CalculateScale1();
		if(!quitButton.disableScriptRectControl)
		{type1 = quitButton;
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
		if(!backButton.disableScriptRectControl)
		{type1 = backButton;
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
		if(!audioLabel.disableScriptRectControl)
		{type3 = audioLabel;
		}
		CalculateScale3();
		if(!qualityLabel.disableScriptRectControl)
		{type3 = qualityLabel;
		}
		CalculateScale3();
		
		//stop extra rendering
		type1 = null;
		type2 = null;
		type3 = null;
	}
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
	/// <summary>
	/// Lays out the toggle the way CalculateScale1 lays out a button: font size on its text, and
	/// size, position and rotation on its image's RectTransform; toggleRect is not used. Its width
	/// range of 0..0.1 means at most 192 px on a 1920-wide screen.
	/// </summary>
	private void CalculateScale2()
	{	//set text size
		if(type2 == null)
		{
			return;
		}
		float s = Screen.height * type2.textSize; 
		type2.text.fontSize = (int)(s); 
		//rect transform
		type2.w = Screen.width * type2.width; 
		type2.h = Screen.height * type2.height; 
		type2.x = Screen.width * type2.positionX; 
		type2.y = Screen.height * type2.positionY; 
		type2.image.rectTransform.sizeDelta = new Vector2(type2.w, type2.h); 
		type2.image.rectTransform.localPosition = new Vector3(type2.x , type2.y , 0); 
		//set rotation
		type2.r = Quaternion.Euler(type2.rotation.x, type2.rotation.y, type2.rotation.z); 
		type2.image.rectTransform.localRotation = type2.r;
	}
	private void CalculateScale3()
	{	//set text size
		if(type3 == null)
		{
			return;
		}
		// For example, textSize 0.04 at 1080 px gives 43.2, which the int cast truncates to 43.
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
	#endregion
	
	#region UPDATE
	/// <summary>
	/// GetKeyDown is true only on the frame the key goes down, so each Escape press switches the
	/// pause state once.
	/// </summary>
	void Update () {
		if(pauseOnESC == true)
		{
			if((Input.GetKeyDown(KeyCode.Escape)))
			{
				if(gamePaused == true)
				{
					ResumeGame();
				}
				else
				{
					PauseGame();
				}
			}
		}
	}
	#endregion
}
