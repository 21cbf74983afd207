/*
 * Opens one of two fixed store pages through Application.OpenURL.
 */
using UnityEngine;

public class RateGames : MonoBehaviour
{
    void Start()
    {
        
    }

    public void ActiveRateGame1()

	{
		Application.OpenURL("https://store.example/apps/details?id=com.examplegames.simulator3dbus");
	}

	public void ActiveRateGame2()

	{
		Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");
	}  
}
