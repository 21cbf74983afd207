/*
 * Plays a fixed blinker sequence for the left or right side. ActiveLeftblink and ActiveRightblink
 * each start a coroutine. The coroutine locks both blinker buttons and turns on the sound object.
 * It then switches the side's light object and its arrow object on and off every 0.35 seconds. At
 * the end it turns everything off and unlocks the buttons. Sound and lights are driven only by
 * activating and deactivating GameObjects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarIndicators : MonoBehaviour
{
	public GameObject m_lightsBlinkerRight;
	public GameObject m_lightsBlinkerLeft;
	/// <summary>
	/// Active only while a sequence runs; each coroutine turns it on first and off just before
	/// unlocking.
	/// </summary>
	public GameObject blinkersound;
	public GameObject Rightblinker;
	public GameObject Lefttblinker;
	/// <summary>
	/// Arrow switched in step with the right light.
	/// </summary>
	public GameObject ARR;
	/// <summary>
	/// Arrow switched in step with the left light.
	/// </summary>
	public GameObject ALL;
	public float m_blinkerSpeed = 0.2f;


	void Start()
	{
	
	}

	/// <summary>
	/// Both buttons are disabled while a sequence runs, so a second press starts no overlapping
	/// coroutine.
	/// </summary>
	public void ActiveLeftblink()

	{
		StartCoroutine(Leftblink());
	}

	/// <summary>
	/// Starts Rightblink and returns at once; the sequence continues over later frames.
	/// </summary>
	public void ActiveRightblink()

	{
		StartCoroutine(Rightblink());
	}

	IEnumerator Leftblink()

	{
		// Both buttons are found by their scene names and disabled until the sequence ends, so
		// two sequences never run at once. Renaming either object breaks this lookup.
		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;
		GameObject.Find("Lefttblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;

		blinkersound.SetActive(true);
		
		m_lightsBlinkerLeft.SetActive(true);
		ALL.SetActive(true);

		// Ten 0.35-second waits in all, so the left sequence lasts about 3.5 seconds.
		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(true);
		ALL.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(true);
		ALL.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);
		
		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(true);
		ALL.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(true);
		ALL.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerLeft.SetActive(false);
		ALL.SetActive(false);

		blinkersound.SetActive(false);

		// This is the only unlock; if the coroutine stops early, for example because this
		// GameObject is deactivated, both buttons stay disabled.
		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = true;
		GameObject.Find("Lefttblinker").GetComponent<UnityEngine.UI.Button>().enabled = true;
	}


	IEnumerator Rightblink()

	{
		// Both buttons, the left one by its scene name "Lefttblinker", are locked until this
		// sequence finishes.
		GameObject.Find("Lefttblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;
		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;


		blinkersound.SetActive(true);

		ARR.SetActive(true);

		m_lightsBlinkerRight.SetActive(true); 

		// Eight 0.35-second waits in all, so the right sequence lasts about 2.8 seconds.
		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(false);

		ARR.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(true);

		ARR.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(false);

		ARR.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(true);

		ARR.SetActive(true);

		ARR.SetActive(true);

		m_lightsBlinkerRight.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(false);

		ARR.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(true);

		ARR.SetActive(true);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(false);

		ARR.SetActive(false);

		yield return new WaitForSeconds(0.35f);

		m_lightsBlinkerRight.SetActive(true);

		ARR.SetActive(true);

		m_lightsBlinkerRight.SetActive(false);

		ARR.SetActive(false);

		blinkersound.SetActive(false);

		GameObject.Find("Lefttblinker").GetComponent<UnityEngine.UI.Button>().enabled = true;
		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = true;
	}
}
