/*
 * Simple menu that loads scenes by name and flips panels on and off, tracking each open state in a
 * bool.
 */
using UnityEngine;

public class STK_MainMenuSimple : MonoBehaviour {
	#region VARIABLES
	
	//PUBLIC VARIABLES
	[Header("Scene Names")]
	public string playScene;
	public string levelSelectScene;
	
	[Header("UI Windows")]
	public GameObject settingsWindow;
	public GameObject mainMenuWindow;
	public GameObject quitConfirmWindow;
	
	//PRIVATE VARIABLES
	private bool settingsIsOpen;
	private bool quitConfirmIsOpen;
	
	#endregion
	#region FUNCTIONS
	void Start () {
		// Both panels count as closed at start; if they start active in the scene, the first press
		// of each button activates them again instead of hiding them.
		settingsIsOpen = false;
		quitConfirmIsOpen = false;
	}
	
	//LOAD SCENES
	public void PlayButton ()
	{
		Application.LoadLevel(playScene);
	}
	public void LevelSelectButton ()
	{
		Application.LoadLevel(levelSelectScene);
	}
	
	//PANEL CONTROL
	public void SettingsButton ()
	{
		// Each press swaps the main menu and the settings panel, so one button both opens and
		// closes settings.
		if(settingsIsOpen == true)
		{
			settingsIsOpen = false;
			settingsWindow.SetActive(false);
			mainMenuWindow.SetActive(true);
		}
		else
		{
			settingsIsOpen = true;
			mainMenuWindow.SetActive(false);
			settingsWindow.SetActive(true);
		}
	}
	
	//QUIT GAME
	public void QuitGameButton()
	{
		// The quit confirmation opens over the main menu; that window is not hidden.
		if(quitConfirmIsOpen == true)
		{
			quitConfirmIsOpen = false;
			quitConfirmWindow.SetActive(false);
		}
		else
		{
			quitConfirmIsOpen = true;
			quitConfirmWindow.SetActive(true);
		}
	}
	public void QuitGame ()
	{
		Application.Quit();
	}
	
	#endregion
}
