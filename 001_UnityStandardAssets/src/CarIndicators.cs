using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the turn signals: each sequence toggles the lamp object and its on-screen arrow together,
/// and keeps the sound object active for the whole run.
/// </summary>
public class CarIndicators : MonoBehaviour
{
	public GameObject m_lightsBlinkerRight;
	public GameObject m_lightsBlinkerLeft;
	public GameObject blinkersound;
	public GameObject Rightblinker;
	public GameObject Lefttblinker;
	public GameObject ARR;
	public GameObject ALL;
	public float m_blinkerSpeed = 0.2f;


	void Start()
	{
	
	}

	/// <summary>
	/// Only the opposite button is disabled while a sequence runs, so a second press here starts a
	/// second, overlapping coroutine.
	/// </summary>
	public void ActiveLeftblink()

	{
		StartCoroutine(Leftblink());
	}

	public void ActiveRightblink()

	{
		StartCoroutine(Rightblink());
	}

	/// <summary>
	/// Ten waits of 0.35 seconds make the left sequence last about 3.5 seconds.
	/// </summary>
	IEnumerator Leftblink()

	{
		// The opposite button is found by its scene name and disabled until the sequence ends, so
		// both signals never run at once. Renaming that object breaks this lookup.
		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;

		blinkersound.SetActive(true);
		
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

		GameObject.Find("Rightblinker").GetComponent<UnityEngine.UI.Button>().enabled = true;
	}


	/// <summary>
	/// The right sequence has eight waits of 0.35 seconds, so it lasts about 2.8 seconds.
	/// </summary>
	IEnumerator Rightblink()

	{
		// The left button is locked by its scene name "Lefttblinker" until this sequence finishes.
		GameObject.Find("Lefttblinker").GetComponent<UnityEngine.UI.Button>().enabled = false;


		blinkersound.SetActive(true);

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
	}
}
