/*
 * Draws an IMGUI level-select menu: a column of level-name buttons scrolled by dragging a
 * scrollbar handle, a play button that names the selected level, a cover texture and an optional
 * back button. Start sizes everything once from the current screen dimensions. Update moves the
 * handle from mouse or touch input and turns its position into a button offset that OnGUI reads.
 * With useLevelLocks set, level index i is playable if it is the first level or if the PlayerPrefs
 * key "unlockedLevel_" + (i + 1) holds 1, the key STK_LevelUnlock writes.
 */
using UnityEngine;


/// <summary>
/// Sizes and positions are fractions of the screen from 0 to 1; CalculateScale turns them into the
/// pixel values held in the hidden fields.
/// </summary>
[System.Serializable]
public class BackButtonLS
{
    public bool enable = true;

    /// <summary>
    /// inspector properties
    /// </summary>
    public bool exitOnESC_Key;
    public string buttonText;
    public string levelName;
    [Range(0, 1)]
    public float positionX;
    [Range(0, 1)]
    public float positionY;
    [Range(0, 1)]
    public float width;
    [Range(0, 1)]
    public float height;

    /// <summary>
    /// Hidden properties
    /// </summary>
    [HideInInspector]
    public float buttonX;
    [HideInInspector]
    public float buttonY;
    [HideInInspector]
    public float buttonWidth;
    [HideInInspector]
    public float buttonHeight;  

}

[ExecuteInEditMode]
public class STK_LevelSelect : MonoBehaviour
{

    /// <summary>
    /// Public properties
    /// </summary>
    public GUISkin menuSkin;
    public Texture coverTexture;
    public Texture scrollBarTexture;
    public string[] levels;
    [Range(.015f, .1f)]
    public float buttonSpace = .025f;
    [Range(.05f, .15f)]
    public float buttonSize = .05f;
    [Tooltip("Locks all levels after level 1 unless their PlayerPrefs value is set to 1. Use the LevelUnlock prefab in your levels to unlock levels.")]
    public bool useLevelLocks;
    [Range(0f, 1f)]
    public float textSize;

    /// <summary>
    /// Private properties
    /// </summary>
    private int selected;
    /// <summary>
    /// Pixel length by which the whole button column exceeds the visible band of 60% of the screen
    /// height.
    /// </summary>
    private float levelsLength;
    private string levelName;
    private float scrollbarStartPosition_Y;
    private float scrollbarEndPosition_Y;
    private float scrollbarPosition_X;
    private float scrollbarPosition_Y;
    private float scrollbarSize_X;
    private float scrollbarSize_Y;
    private float buttonStartPosition_Y;
    private float buttonSize_Y;
    private float buttonSize_X;
    private float buttonSpacing;
    private float buttonPosition;
    private float scroll_Y;
    /// <summary>
    /// old_y and old_button hold the mouse y position and the handle position at the start of a
    /// drag, so the handle moves by the drag distance.
    /// </summary>
    private float old_y;
    private float old_button;
    private bool moving;
    /// <summary>
    /// One-based number of the selected level, matching STK_LevelUnlock's numbering, in which 2 is
    /// the second level.
    /// </summary>
    private int unlockLevel;

    public BackButtonLS backButton;
    /// <summary>
    /// Either "(Locked)  " or empty, shown before the selected name on the play button; it starts
    /// as null, which concatenates as nothing.
    /// </summary>
    private string status;

    void Start()
    {
        // Time.timeScale carries over between scenes, so it is reset to 1 here.
        Time.timeScale = 1;
        // Layout is computed only at Start; a later change in screen size keeps the old pixel
        // values.
        CalculateScale();
        // levels must hold at least one entry, or this throws; the first level is selected by
        // default.
        levelName = levels[0];
    }

    void Update()
    {
        MoveScrollBar();
        ScrollLevels();

        if (backButton.exitOnESC_Key)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(backButton.levelName);
            }
        }
    }

    private void ScrollLevels()
    {
        // Example with a screen height of 1000, buttonSpace 0.025 and buttonSize 0.05: spacing is
        // 25 and height is 50, so 20 levels give 75 × 20 − 600 − 25 = 875.
        levelsLength = (buttonSpacing + buttonSize_Y) * levels.Length - Screen.height * 0.6f - buttonSpacing;
        // The handle travels 600 pixels, from 200 to 800, so the fraction runs from 0 to 1.
        // Continuing the example, the offset goes from 100 at the top to 100 − 875 = −775 at the
        // bottom.
        buttonPosition = scrollbarSize_Y - levelsLength * ((scrollbarPosition_Y - scrollbarStartPosition_Y) / (Screen.height * 0.6f));

    }

    private void MoveScrollBar()
    {
        // Input.mousePosition counts y from the bottom while GUI rectangles count from the top, so
        // the handle's rectangle is flipped with Screen.height before the hit test.
        if ((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.x >= scrollbarPosition_X)
            {
                if (Input.mousePosition.x <= scrollbarPosition_X + scrollbarSize_X)
                {
                    if (Input.mousePosition.y <= Screen.height - scrollbarPosition_Y)
                    {
                        if (Input.mousePosition.y >= Screen.height - scrollbarPosition_Y - scrollbarSize_Y)
                        {
                            Debug.Log("something");
                            moving = true;
                            old_y = Input.mousePosition.y;
                            old_button = scrollbarPosition_Y;
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            if (moving == true)
            {
                // Dragging down lowers the mouse y, which increases old_y − y and moves the handle
                // down in GUI coordinates. The result is clamped to the travel range.
                scrollbarPosition_Y = old_button + (old_y - Input.mousePosition.y);
                if (scrollbarPosition_Y >= scrollbarEndPosition_Y)
                {
                    scrollbarPosition_Y = scrollbarEndPosition_Y;
                }
                if (scrollbarPosition_Y <= scrollbarStartPosition_Y)
                {
                    scrollbarPosition_Y = scrollbarStartPosition_Y;
                }
            }
        }
        // The drag ends only on mouse button release.
        if (Input.GetMouseButtonUp(0))
        {
            if (moving == true)
            {
                moving = false;
            }
        }
    }

    void OnGUI()
    {
        GUI.skin = menuSkin;

        if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.78f, (Screen.width * 0.5f), Screen.height * 0.1f), status + levels[selected]))
        {
            LoadLevel();
        }

        for (int i = 0; i < levels.Length; i++)
        {
            // Each button sits one step of button height plus spacing below the previous one,
            // shifted by the scroll offset.
            scroll_Y = buttonStartPosition_Y + buttonPosition + (i * (buttonSize_Y + buttonSpacing));


            if (GUI.Button(new Rect(Screen.width * 0.0525f, scroll_Y, buttonSize_X, buttonSize_Y), levels[i]))
            {
                levelName = levels[i];
                selected = i;
                unlockLevel = i + 1;

                if (useLevelLocks)
                {
                    // The status text is updated only when locks are in use; the first level never
                    // shows as locked.
                    if (unlockLevel != 1 && PlayerPrefs.GetInt("unlockedLevel_" + unlockLevel, 0) == 0)
                    {
                        status = "(Locked)  ";
                    }
                    else
                    {
                        status = string.Empty;
                    }
                }
            }
        }

        // IMGUI draws in call order, so the cover texture is drawn over the level buttons, and the
        // back button and scrollbar handle are drawn on top of it.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), coverTexture);
        if (backButton.enable)
        {
            if (GUI.Button(new Rect(backButton.buttonX,  backButton.buttonY, backButton.buttonWidth, backButton.buttonHeight), backButton.buttonText))
            {
                Application.LoadLevel(backButton.levelName);
            }
        }
        GUI.DrawTexture(new Rect(scrollbarPosition_X, scrollbarPosition_Y, scrollbarSize_X, scrollbarSize_Y), scrollBarTexture, ScaleMode.ScaleToFit);
    }

    void LoadLevel()
    {
        // The first level always loads. Another level loads only if its key holds exactly 1;
        // otherwise the attempt is only logged.
        if (useLevelLocks)
        {
            if (levelName == levels[0])
            {
                Application.LoadLevel(levelName);
            }
            else if (PlayerPrefs.GetInt("unlockedLevel_" + unlockLevel, 0) == 1)
            {
                Application.LoadLevel(levelName);
            }
            else
            {
                Debug.Log("This level is locked: Level " + unlockLevel + "\nPlayerPrefs location: unlockedLevel_" + unlockLevel);
            }
        }
        else
        {
            Application.LoadLevel(levelName);
        }
    }

    private void CalculateScale()
    {
        // The font size is truncated to an int; for example, a height of 1000 and textSize 0.03
        // give 30.
        float tempSize = Screen.height * textSize;
        menuSkin.button.fontSize = (int)tempSize;

        // The handle moves between 20% and 80% of the screen height; this 60% span matches the 0.6
        // factor in ScrollLevels.
        scrollbarStartPosition_Y = Screen.height * 0.2f;
        scrollbarEndPosition_Y = Screen.height * 0.8f;
        scrollbarPosition_Y = scrollbarStartPosition_Y;
        scrollbarPosition_X = Screen.width * 0.425f;
        scrollbarSize_Y = Screen.height * 0.1f;
        scrollbarSize_X = Screen.width * 0.075f;
        buttonSpacing = Screen.height * buttonSpace;
        buttonStartPosition_Y = Screen.height * 0.13f;
        buttonSize_Y = Screen.height * buttonSize;
        buttonSize_X = Screen.width * 0.35f;

        if (backButton.enable)
        {
            backButton.buttonWidth = Screen.width * backButton.width;
            backButton.buttonHeight = Screen.height * backButton.height;
            backButton.buttonX = Screen.width * backButton.positionX;
            backButton.buttonY = Screen.height * backButton.positionY;
        }
        
    }
}
