/*
 * Keeps the player's currency in PlayerPrefs under "Currency" and shows it in a UI Text. Adding or
 * subtracting writes the new value back at once. Update rereads the stored value every frame, so
 * changes made through another PlayerMoney instance appear here too.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerMoney : MonoBehaviour
{
    public Text currencyText;

    private int currency;

    public GameObject LoacationCanvas; 

    void Start()
    {
        // The second argument is the default when the key is missing; currency is still 0 here, so
        // a first run starts at 0.
        currency = PlayerPrefs.GetInt("Currency", currency);
        currencyText.text = currency.ToString();
    }
    void Update()
    {
        currency = PlayerPrefs.GetInt("Currency", currency);
		currencyText.text = currency.ToString();
    }
    public void addMoney(int moneyToAdd)
    {
        currency += moneyToAdd;
        PlayerPrefs.SetInt("Currency", currency);
		currencyText.text = currency.ToString();
    }
    public void subtractMoney(int moneyToSubtract)
    {
        // No lower bound: subtracting 2500 from 1000 stores -1500.
        currency -= moneyToSubtract;
        PlayerPrefs.SetInt("Currency", currency);
        currencyText.text = currency.ToString();
    }

    public void GiveMoney()
    {
        // Goes through the PlayerMoney on LoacationCanvas, which may not be this instance.
        LoacationCanvas.GetComponent<PlayerMoney>().addMoney(500);
    }

    public void TakeMoney()
    {
        LoacationCanvas.GetComponent<PlayerMoney>().subtractMoney(500); 
    }
}
