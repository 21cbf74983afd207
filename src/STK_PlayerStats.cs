using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode runs Start and LateUpdate in the editor too, so the bars follow the inspector
/// values; the health check in UpdateGUI waits for play mode.
/// </summary>
[ExecuteInEditMode]
public class STK_PlayerStats : MonoBehaviour
{

    /// <summary>
    /// These references are used without null checks, so each one the code touches has to be
    /// assigned.
    /// </summary>
    [System.Serializable]
    public class PlayerStatsUI
    {
        [Header("Text Components")]
        public Text healthBarText;
        public Text specialBarText;
        public Text experienceBarText;
        public Text levelText;
        public Text currencyText;

        [Header("Slider Components")]
        public Slider healthBarlider;
        public Slider specialBarSlider;
        public Slider experienceBarSlider;

        [Header("Spawned Prefabs")]
        public Transform FloatingHealthText;
        public Transform FloatingDamageText;
        public Transform FloatingExperienceText;
        public Transform FloatingCurrencyText;
        public Transform FloatingSpecialText;
    }

    /// <summary>
    /// GameObject.Find only returns active objects, and the name must match exactly.
    /// </summary>
    public string playerObjectName;         // typing the full object name, the die function will search for it to disable the player.

    public GameObject gameOverObject;
    public string loadASceneName;

    [Header("Player Health")]

    public float maxHealth;
    public float currentHealth;

    [Header("Player Special")]

    public int maxSpecial;
    public int currentSpecial;

    /// <summary>
    /// Range and Header apply to maxLevel, the first field declared after them.
    /// </summary>
    [Range(1, 100)]
    [Header("Player Experience and Level")]

    public int maxLevel;
    /// <summary>
    /// Thresholds are cumulative: experienceRequired[i] is the total exp needed to leave level i,
    /// and CheckLevel reads indexes 0 to maxLevel - 1.
    /// </summary>
    public int[] experienceRequired;    // an array to determine the required amount for the next level

    /// <summary>
    /// exp, level and currency are kept in PlayerPrefs between sessions; exp is never reset on a
    /// level up.
    /// </summary>
    private int exp;                    // current experience
    private int level;                  // current level
    private int requiredExp;            //  amount of experience the indicator is required for the next level
    private int currency;               // current currency

    [Range(0.0f, 1.0f)]
    [Header("Floating Text UI Locations")]
    public float FloatingHealthTextX;
    [Range(0.0f, 1.0f)]
    public float FloatingHealthTextY;

    [Range(0.0f, 1.0f)]
    public float FloatingExperienceTextX;
    [Range(0.0f, 1.0f)]
    public float FloatingExperienceTextY;

    [Range(0.0f, 1.0f)]
    public float FloatingCurrencyTextX;
    [Range(0.0f, 1.0f)]
    public float FloatingCurrencyTextY;

    [Range(0.0f, 1.0f)]
    public float FloatingSpecialTextX;
    [Range(0.0f, 1.0f)]
    public float FloatingSpecialTextY;

    [Header("References")]
    public PlayerStatsUI characterFrameUI;

  
    void Start()
    {

        // GetInt returns 0 for a missing key, so a first run starts at level 0 with no exp or
        // currency.
        currency = PlayerPrefs.GetInt("Currency");          // currnecy is saved to this variable
        exp = PlayerPrefs.GetInt("exp");
        level = PlayerPrefs.GetInt("level");
        // C0 uses the current culture's currency symbol without decimals, e.g. 1500 shows as
        // "$1,500" under en-US.
        characterFrameUI.currencyText.text = currency.ToString("C0");       // C0 is to displace the currencey symbol


        // CheckLevel sets requiredExp, may raise the level from the saved exp, and fills the
        // experience bar and level text.
        CheckLevel();
        UpdateGUI();

    }

    // Update is called once per frame
    void Update()
    {



    }

    // Functions

    void ApplyDamage(float damage)          // subtracts the damage from the current health.
    {
        // Health is not clamped here and can fall below zero; UpdateGUI calls Die once it is at or
        // below 0.
        currentHealth -= damage;
        SpawnPtsDamage(damage, FloatingHealthTextX, FloatingHealthTextY);      // value for x and y axis locations are determined in the inspector.

    }

    void ApplyHealth(float health)      // instead of the minus it does a plus, and does not go over the max.
    {
        currentHealth += health;

        if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }

        SpawnPtsHealth(health, FloatingHealthTextX, FloatingHealthTextY);
    }

    void ApplyExp(int experience)
    {
         // Experience may overshoot, e.g. 90 + 50 = 140 against 100; once exp is at or above
         // requiredExp, further experience adds nothing and spawns no text.
         if(exp < requiredExp)
        {
            exp += experience;

            PlayerPrefs.SetInt("exp", exp);             // we are saving the prefs via 'SetInt' where this-
                                                        // value is called "exp"

            Debug.Log("PlayerPrefs:\t\texp + " + experience);
            Debug.Log("PlayerPrefs:\t\texp = " + exp);

            SpawnPtsExperience(experience, FloatingExperienceTextX, FloatingExperienceTextY);
            CheckLevel();

        }
    }

    void GoldPickUp(int goldPickUpAmount)
    {
        currency += goldPickUpAmount;


        PlayerPrefs.SetInt("Currency", currency);

        SpawnPtsCurrency(goldPickUpAmount, FloatingCurrencyTextX, FloatingCurrencyTextY);

        characterFrameUI.currencyText.text = currency.ToString("C0");       // since currnecy is integer, we need to convert it to stirng
    }

    void GoldDrop(int goldDropAmount)       // when the player dies, or we want the player to lose some amount of currency.
    {
        currency -= goldDropAmount;

        if (currency <= 0)
        {
            currency = 0;                       // set it to 0 if it goes below 0.
        }

        PlayerPrefs.SetInt("Currency", currency);


        characterFrameUI.currencyText.text = currency.ToString("C0");
    }


    void SpecialPickUp(int specialPickUpAmount)
    {
        currentSpecial += specialPickUpAmount;
       
        if (currentSpecial > maxSpecial)
        {
            currentSpecial = maxSpecial;            // set it to max special if it goes above.
        }

        SpawnPtsSpecial(specialPickUpAmount, FloatingSpecialTextX, FloatingSpecialTextY);

        characterFrameUI.specialBarText.text = currentSpecial.ToString("N0") + " / " + maxSpecial.ToString("N0");
        // The slider clamps value to its own maxValue, which this class never sets, so it has to
        // match maxSpecial in the inspector.
        characterFrameUI.specialBarSlider.value = currentSpecial;
    }


    void SpawnPtsHealth(float points, float x, float y)
    {
        // Keeps spawned text within viewport fractions 0.05 to 0.95 across and 0.05 to 0.9 up,
        // whatever the inspector holds.
        x = Mathf.Clamp(x, 0.05f, 0.95f);       // clamps the x,y axis between 0.05f, 0.95f
        y = Mathf.Clamp(y, 0.05f, 0.9f);

        Transform spawnPts = Instantiate(characterFrameUI.FloatingHealthText, new Vector3(x,y,0f), Quaternion.identity);
        // N0 rounds to whole numbers, e.g. 2.6 shows as "3".
        spawnPts.GetComponent<GUIText>().text = points.ToString("N0");      // N0 removes the decimals
    }

    void SpawnPtsDamage(float points, float x, float y)
    {
        x = Mathf.Clamp(x, 0.05f, 0.95f);       // clamps the x,y axis between 0.05f, 0.95f
        y = Mathf.Clamp(y, 0.05f, 0.9f);

        Transform spawnPts = Instantiate(characterFrameUI.FloatingDamageText, new Vector3(x,y,0f), Quaternion.identity);
        spawnPts.GetComponent<GUIText>().text = points.ToString("N0");
    }

    void SpawnPtsExperience(float points, float x, float y)
    {
        x = Mathf.Clamp(x, 0.05f, 0.95f);       // clamps the x,y axis between 0.05f, 0.95f
        y = Mathf.Clamp(y, 0.05f, 0.9f);

        Transform spawnPts = Instantiate(characterFrameUI.FloatingExperienceText, new Vector3(x, y, 0f), Quaternion.identity);
        spawnPts.GetComponent<GUIText>().text = points.ToString("N0");
    }

    void SpawnPtsCurrency(float points, float x, float y)
    {
        x = Mathf.Clamp(x, 0.05f, 0.95f);       // clamps the x,y axis between 0.05f, 0.95f
        y = Mathf.Clamp(y, 0.05f, 0.9f);

        Transform spawnPts = Instantiate(characterFrameUI.FloatingCurrencyText, new Vector3(x, y, 0f), Quaternion.identity);
        spawnPts.GetComponent<GUIText>().text = points.ToString();
    }

    void SpawnPtsSpecial(float points, float x, float y)
    {
        x = Mathf.Clamp(x, 0.05f, 0.95f);       // clamps the x,y axis between 0.05f, 0.95f
        y = Mathf.Clamp(y, 0.05f, 0.9f);

        Transform spawnPts = Instantiate(characterFrameUI.FloatingSpecialText, new Vector3(x,y,0f), Quaternion.identity);
        spawnPts.GetComponent<GUIText>().text = points.ToString();
    }

    /// <summary>
    /// Runs every LateUpdate while health is at or below 0; after the first call the player is
    /// inactive, so Find returns null and later calls only keep the game-over object shown.
    /// </summary>
    void Die()          // what we want to happen when we die, aka reload the level, game over screen.
    {
        GameObject characterDead = GameObject.Find(playerObjectName);
        if(characterDead)
        {
            characterDead.SetActive(false);         // disables that action, means it will go away in the rendering.
        }

        if(gameOverObject != null)
        {
            gameOverObject.SetActive(true);                 // enables that action, so the game over menu opens.
        }
        characterDead = null;                               // clears the reference.
    }

    /// <summary>
    /// Runs after every Update of the frame, so health changes made during the frame show up before
    /// drawing.
    /// </summary>
    void LateUpdate()               // this function will go off after Update functions/stages have finished processing "the queue".
    {
        UpdateGUI();
    }

    void UpdateGUI()                // this function updates the health bar and its text.
    {
        characterFrameUI.healthBarlider.maxValue = maxHealth;           // max value for the slider in the inspector
        characterFrameUI.healthBarlider.value = currentHealth;          // the actual value that changes along the ingame.
        characterFrameUI.healthBarText.text = currentHealth.ToString("N0") + " / " + maxHealth.ToString("N0");     // to string converts the bar's interger value to an string,
                                                                                                                    // this string can then be displayed in the text component.
                                                                                                                    // N0 will remove the decimals in the Displayed Health placement

        if (currentHealth <= 0 && Application.isPlaying)             // if the health is at 0 or below, in play mode only
        {
            Die();                      // die function takeover
        }
     
    }

    /// <summary>
    /// Can raise several levels in one call: with thresholds {100, 250}, 300 exp at level 0 ends at
    /// level 2. At maxLevel no index matches, so requiredExp keeps its last value, or 0 if the
    /// saved level was already maxLevel at Start.
    /// </summary>
    void CheckLevel()
    {
        for (int i = 0; i < maxLevel; i++)      // using the max Level variable stored from the inspector to test our levels
        {
            if (level == i && level != maxLevel)        // if our int is bigger than max level then we restrict it, this will result in not being able to get a new level 
            {
                requiredExp = experienceRequired[i];        // initializing our integers from the array i and maxlevel
                
                if(exp >= experienceRequired[i])
                {
                    level++;
                    PlayerPrefs.SetInt("level", level);

                    Debug.Log("PlayerPrefs:\t\tlevel = " + level);
                }


            }
        }

        characterFrameUI.experienceBarSlider.maxValue = requiredExp;        // setting the max experience point for the bar in the inspector.
        characterFrameUI.experienceBarSlider.value = exp;                   // the running value which will change according to the code

        characterFrameUI.levelText.text = level.ToString("F0");                     // setting the leveltext textfield value;
        characterFrameUI.experienceBarText.text = exp.ToString("N0") + " / " + requiredExp.ToString("N0");      
    }

    /// <summary>
    /// Reloading resets currentHealth and other inspector values, while exp, level and currency
    /// come back from PlayerPrefs.
    /// </summary>
    public void RestartLevel()
    {
        Application.LoadLevel(Application.loadedLevel);         // the scene you are currently on is the one you want to load.
    }
    public void LoadAScene()
    {
        Application.LoadLevel(loadASceneName);          // loads the scene that corresponds with the loadASceneName set in the inspector.
    }


}
