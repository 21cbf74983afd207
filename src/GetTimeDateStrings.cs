/*
 * Loads five saved date and time counters from PlayerPrefs at start and shows each in its own UI
 * Text. Every frame it then rewrites all five texts from the public counter fields. This class
 * never changes the counters, so new values must be written to these fields from elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetTimeDateStrings : MonoBehaviour
{
    public GameObject UniStorm;
	//UniStorm System variables
	public int minuteCounter;
	public Text minuteCounterText;

	public int hourCounter;
	public Text hourCounterText;

	public int dayCounter;
	public Text dayCounterText;
	public float monthCounter;
	public Text monthCounterText;
	public float yearCounter;
	public Text yearCounterText;

    // Start is called before the first frame update
    void Start()
    {
        UniStorm = GameObject.Find("UniStormSystemEditor");

        // GetInt returns 0 for a key that was never saved, so a first run shows all zeros.
        minuteCounter = PlayerPrefs.GetInt("minuteCounter");
        minuteCounterText.text = minuteCounter.ToString();

        hourCounter = PlayerPrefs.GetInt("hourCounter");
        hourCounterText.text = hourCounter.ToString();

        dayCounter = PlayerPrefs.GetInt("dayCounter");
        dayCounterText.text = dayCounter.ToString();

        // Month and year are saved as ints but held in float fields; a whole float such as 12
        // prints as "12" with no decimal point.
        monthCounter = PlayerPrefs.GetInt("monthCounter");
        monthCounterText.text = monthCounter.ToString();

         yearCounter = PlayerPrefs.GetInt("yearCounter");
        yearCounterText.text = yearCounter.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so writes to the counter fields show up without calling any
        // method.
        minuteCounterText.text = minuteCounter.ToString();
        hourCounterText.text = hourCounter.ToString();
        dayCounterText.text = dayCounter.ToString();
        monthCounterText.text = monthCounter.ToString();
        yearCounterText.text = yearCounter.ToString();
    }
}
