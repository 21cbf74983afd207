/*
 * Menu actions. Three methods load a game-mode scene by name through the synchronous legacy
 * Application.LoadLevel. One method quits, and the other six open store pages with
 * Application.OpenURL.
 */
using UnityEngine;

public class SSSLEVELSELECT : MonoBehaviour
{

	public void ActiveFreeDrive ()

	{
		// Scene names must match scenes in the build settings, or the load fails.
		Application.LoadLevel("Demo-DaikonBus");
	}

	public void ActiveTrafficDrive ()

	{
		Application.LoadLevel("NewTraffic");
	}

	public void ActiveChallengeMode ()

	{
		Application.LoadLevel("GridExampleScene");
	}

	public void ActiveRateGame()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.simulatorbus3d");
	}

	public void ActiveQuitGame()

	{
		// Application.Quit has no effect in the Editor.
		Application.Quit();
	}

	public void Activebus()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.BusBurnoutDrive");
	}

		public void Activeplane()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.Airplane3DFlightSimulator");
	}

		public void Activebird()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.BirdMineRun");
	}

		public void Activecars()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.match3.magic.cars");
	}
	
	public void Activerun()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.Magic.Coin.Thief.Run");
	}
}
