/*
 * When an object enters its trigger, marks level number unlockLevel as unlocked in PlayerPrefs and
 * then loads the scene named loadLevelName. The 3D and 2D trigger messages are each gated by their
 * own flag, so both, either or neither can act. The key written, "unlockedLevel_" + unlockLevel
 * with the value 1, is the one STK_LevelSelect reads before it lets that level load.
 */
using UnityEngine;


//This script is designed to be placed on a prefab "gate" that is instantiated once the player has completed an objective. 
//It will trigger the unlocking of the next level
//Instantiating a "door" and setting this up is a nice way to let players know they can move on

[ExecuteInEditMode]
public class STK_LevelUnlock : MonoBehaviour
{
    /// <summary>
    /// Scene loaded after the unlock is recorded; it need not be the level that was unlocked.
    /// </summary>
    public string loadLevelName;
    /// <summary>
    /// use3DTrigger and use2DTrigger must match the kind of collider on this object, because each
    /// trigger message is ignored unless its flag is set.
    /// </summary>
    public bool use3DTrigger;
    public bool use2DTrigger;
    /// <summary>
    /// Starts at 2 because STK_LevelSelect never locks the first level. Any value outside 2 to 30
    /// set from code writes no key, but the scene still loads.
    /// </summary>
    [Range(2, 30)]
    public int unlockLevel = 2;

    void OnCollisionEnter()
    {
    }
   
    /// <summary>
    /// Takes no Collider, so any object entering the trigger starts the unlock, not only the
    /// player.
    /// </summary>
    void OnTriggerEnter()
    {
        if (use3DTrigger)
        {
            LoadLevel();
        }
    }

    /// <summary>
    /// The 2D counterpart, which likewise does not check what entered.
    /// </summary>
    void OnTriggerEnter2D()
    {
        if (use2DTrigger)
        {
            LoadLevel();
        }
    }


    /// <summary>
    /// For values 2 to 30 exactly one branch matches. For example, unlockLevel 5 sets
    /// "unlockedLevel_5" to 1 and logs it.
    /// </summary>
    void LoadLevel()
    {
        // Each branch writes the same key pattern that STK_LevelSelect builds as "unlockedLevel_"
        // + (index + 1).
        if (unlockLevel == 2)
        {
            PlayerPrefs.SetInt("unlockedLevel_2", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_2 = 1");
        }
        if (unlockLevel == 3)
        {
            PlayerPrefs.SetInt("unlockedLevel_3", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_3 = 1");
        }
        if (unlockLevel == 4)
        {
            PlayerPrefs.SetInt("unlockedLevel_4", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_4 = 1");
        }
        if (unlockLevel == 5)
        {
            PlayerPrefs.SetInt("unlockedLevel_5", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_5 = 1");
        }
        if (unlockLevel == 6)
        {
            PlayerPrefs.SetInt("unlockedLevel_6", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_6 = 1");
        }
        if (unlockLevel == 7)
        {
            PlayerPrefs.SetInt("unlockedLevel_7", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_7 = 1");
        }
        if (unlockLevel == 8)
        {
            PlayerPrefs.SetInt("unlockedLevel_8", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_8 = 1");
        }
        if (unlockLevel == 9)
        {
            PlayerPrefs.SetInt("unlockedLevel_9", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_9 = 1");
        }
        if (unlockLevel == 10)
        {
            PlayerPrefs.SetInt("unlockedLevel_10", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_10 = 1");
        }
        if (unlockLevel == 11)
        {
            PlayerPrefs.SetInt("unlockedLevel_11", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_11 = 1");
        }
        if (unlockLevel == 12)
        {
            PlayerPrefs.SetInt("unlockedLevel_12", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_12 = 1");
        }
        if (unlockLevel == 13)
        {
            PlayerPrefs.SetInt("unlockedLevel_13", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_13 = 1");
        }
        if (unlockLevel == 14)
        {
            PlayerPrefs.SetInt("unlockedLevel_14", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_14 = 1");
        }
        if (unlockLevel == 15)
        {
            PlayerPrefs.SetInt("unlockedLevel_15", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_15 = 1");
        }
        if (unlockLevel == 16)
        {
            PlayerPrefs.SetInt("unlockedLevel_16", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_16 = 1");
        }
        if (unlockLevel == 17)
        {
            PlayerPrefs.SetInt("unlockedLevel_17", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_17 = 1");
        }
        if (unlockLevel == 18)
        {
            PlayerPrefs.SetInt("unlockedLevel_18", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_18 = 1");
        }
        if (unlockLevel == 19)
        {
            PlayerPrefs.SetInt("unlockedLevel_19", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_19 = 1");
        }
        if (unlockLevel == 20)
        {
            PlayerPrefs.SetInt("unlockedLevel_20", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_20 = 1");
        }
        if (unlockLevel == 21)
        {
            PlayerPrefs.SetInt("unlockedLevel_21", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_21 = 1");
        }
        if (unlockLevel == 22)
        {
            PlayerPrefs.SetInt("unlockedLevel_22", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_22 = 1");
        }
        if (unlockLevel == 23)
        {
            PlayerPrefs.SetInt("unlockedLevel_23", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_23 = 1");
        }
        if (unlockLevel == 24)
        {
            PlayerPrefs.SetInt("unlockedLevel_24", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_24 = 1");
        }
        if (unlockLevel == 25)
        {
            PlayerPrefs.SetInt("unlockedLevel_25", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_25 = 1");
        }
        if (unlockLevel == 26)
        {
            PlayerPrefs.SetInt("unlockedLevel_26", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_26 = 1");
        }
        if (unlockLevel == 27)
        {
            PlayerPrefs.SetInt("unlockedLevel_27", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_27 = 1");
        }
        if (unlockLevel == 28)
        {
            PlayerPrefs.SetInt("unlockedLevel_28", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_28 = 1");
        }
        if (unlockLevel == 29)
        {
            PlayerPrefs.SetInt("unlockedLevel_29", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_29 = 1");
        }
        if (unlockLevel == 30)
        {
            PlayerPrefs.SetInt("unlockedLevel_30", 1);
            Debug.Log("PlayerPrefs:\t\tunlockedLevel_30 = 1");
        }
        // The scene loads even when no key was written. The PlayerPrefs value carries over to
        // later scenes, such as the level-select menu.
        Application.LoadLevel(loadLevelName);
    }
}
