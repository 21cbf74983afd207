/*
 * Runs an endless-runner scene: on play it copies inspector settings into the player and animation
 * components, spawns the first platform, restores saved coins, high score, audio,
 * on-screen-controller and quality choices from PlayerPrefs, and starts the level music. Every
 * frame, in the editor as well as in play, Update moves materials between a standard shader and a
 * bend shader and writes bend amounts into them, with an optional smoothed random drift. While
 * scoring is on it adds distance score, saves coins and high score, and handles ESC pausing. UI
 * buttons and other scripts call the public methods; StartGame turns scoring on and PlayerDead
 * turns it off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// ExecuteInEditMode makes Unity call Start and Update in the editor too, so the shader swap
/// previews in the Scene view; game logic is kept out of edit mode by the Application.isPlaying
/// checks.
/// </summary>
[ExecuteInEditMode]
public class ER_GameManager : MonoBehaviour
{
    /// <summary>
    /// Picks which shader Update applies each frame and, once in Start, which projectile prefab the
    /// player gets.
    /// </summary>
    public Switch enableScreenBend;

    /// <summary>
    /// Written to the _BendX and _BendY properties of every material on the bend shader; when
    /// random bend is on, Update overwrites these every frame, so inspector edits are replaced.
    /// </summary>
    [Range (-0.05f, 0.05f)]
    [Header ("Screen Bend Settings")]
    public float screenBendX;

    [Range (-0.05f, 0.05f)]
    public float screenBendY;
    /// <summary>
    /// Has an effect only while enableScreenBend is On.
    /// </summary>
    public Switch randomizeBend;

    // Minimum values for a random bend.
    public Vector2 minimumBend;

    // Maximum values for a random bend.
    public Vector2 maximumBend;

    // Smooth the screen bend. 0 = snaps to the new bend, 10 = extreme smooth.
    [Range (0, 10)]
    public float bendSmoothSpeed;

    // A standard shader to use when switching off the screen bend.
    public Shader standardShader;

    // The shader to use when the screen bend is on.
    public Shader screenBendShader;

    // Variables that control the screen bend.
    private float targetBendX;

    private float targetBendY;
    /// <summary>
    /// Seconds until the next random target; Update counts it down and refills it from
    /// newBendTimer, so with newBendTimer at 3 a new target is picked about every 3 seconds.
    /// </summary>
    public float resetTimer;
    public float newBendTimer;
    /// <summary>
    /// Running velocity that Mathf.SmoothDamp reads and updates by ref; it has to persist between
    /// frames for the smoothing to stay continuous.
    /// </summary>
    private float xVelocity;
    private float yVelocity;

    public enum ControllerType
    {
        Standard,
        Mobile
    };

    /// <summary>
    /// Start turns the player's mobileController flag on only for Mobile, and StartGame shows the
    /// shoot button only for Mobile.
    /// </summary>
    public ControllerType controllerType;
    /// <summary>
    /// SpawnPlatform picks one of these at random, so the array needs at least one prefab.
    /// </summary>
    public GameObject[] platforms;
    /// <summary>
    /// Inspector values of the nested PlayerController type, not the scene's ER_PlayerController;
    /// Start copies them once, so later changes here are not passed on.
    /// </summary>
    public PlayerController playerController;
    public PlayerAnimation playerAnimation;
    public AudioClips audioClips;
    public MenuSettings menuSettings;
    public SceneReference sceneReference;
    /// <summary>
    /// False until StartGame and false again after PlayerDead; it gates scoring, saving and ESC
    /// pausing in Update.
    /// </summary>
    private bool canScore;
    private float score;
    private int coins;
    /// <summary>
    /// Loaded once in Start and not raised during a run, even when the saved high score is.
    /// </summary>
    private float highScore;
    private bool canPlayAudio;

    public enum Switch
    {
        On,
        Off
    };

    /// <summary>
    /// Rebuilt from scratch by every FindShader call.
    /// </summary>
    public List<Material> screenBendMaterials = new List<Material>();

    /// <summary>
    /// All setup sits inside the isPlaying check because ExecuteInEditMode also calls Start in the
    /// editor. Time.timeScale is set back to 1 at the end because it is static and survives a scene
    /// reload made while paused.
    /// </summary>
    void Start ()
    {
        // Play the game...
        if (Application.isPlaying)
        {
            // Play level music.
            PlayAudioClip(0);

            // Apply the player controller and adjust gravity.
            if (controllerType == ControllerType.Standard)
            {
                // The two checks cover both enum values, so the flag is always set explicitly.
                sceneReference.playerController.mobileController = false;
            }

            if (controllerType == ControllerType.Mobile)
            {
                sceneReference.playerController.mobileController = true;
            }

            sceneReference.playerController.jumpSpeed = playerController.jumpSpeed;
            sceneReference.playerController.movementSpeed = playerController.movementSpeed;
            // Only the y value is used, so a negative gravity setting pulls downward; this changes
            // physics for the whole scene, not just the player.
            Physics.gravity = new Vector3 (0, playerController.gravity, 0);

            // Set up the projectile.
            sceneReference.playerController.projectileSpawnPoint = sceneReference.projectileSpawnPoint;

            // Chosen once here; switching enableScreenBend later changes materials but not the
            // projectile the player already holds.
            if (enableScreenBend == Switch.Off)
            {
                sceneReference.playerController.projectilePrefab = sceneReference.projectilePrefab;
            }

            if (enableScreenBend == Switch.On)
            {
                sceneReference.playerController.projectilePrefab = sceneReference.bendProjectilePrefab;
            }

            // Player Animation
            sceneReference.playerController.shootDuration = playerAnimation.shootDuration;
            // shootDuration is also copied to the animation controller below, so both scripts
            // share the same timing.
            sceneReference.playerController.projectileSpawnDelay = playerAnimation.projectileSpawnDelay;
            sceneReference.playerController.projectileSpeed = playerController.projectileSpeed;
            sceneReference.playerController.invincibleDuration = playerController.invincibleDuration;
            sceneReference.playerController.slideDuration = playerAnimation.slideDuration;
            sceneReference.playerController.slidingColliderHeight = playerAnimation.slidingColliderHeight;
            sceneReference.playerController.playerMaterial = sceneReference.playerMaterial;
            sceneReference.playerController.invincibleColor = playerController.invincibleColor;
            sceneReference.playerController.normalColor = playerController.normalColor;
            sceneReference.animationController.runAnimationName = playerAnimation.runName;
            sceneReference.animationController.jumpAnimationName = playerAnimation.jumpName;
            sceneReference.animationController.slideAnimationName = playerAnimation.slideName;
            sceneReference.animationController.shootAnimationName = playerAnimation.shootName;
            sceneReference.animationController.dieAnimationName = playerAnimation.dieName;
            sceneReference.animationController.readyAnimationName = playerAnimation.readyName;
            sceneReference.animationController.shootDuration = playerAnimation.shootDuration;
            sceneReference.animationController.readyDuration = playerAnimation.readyDuration;

            // Each name is used as a key into the Animation component; a name with no matching
            // clip gives no state and the speed assignment throws.
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.runName].speed = playerAnimation.runAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.jumpName].speed = playerAnimation.jumpAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.slideName].speed = playerAnimation.slideAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.shootName].speed = playerAnimation.shootAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.dieName].speed = playerAnimation.dieAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.readyName].speed = playerAnimation.readyAnimSpeed;
            sceneReference.animationController.GetComponent <Animation>()[playerAnimation.idleName].speed = playerAnimation.idleAnimSpeed;

            // Start spawning platforms in the scene.
            sceneReference.tmpPlatform = sceneReference.platformContainer;
            // tmpPlatform starts as the container itself, so the first platform is placed 100
            // units along z from the container's local position.
            SpawnPlatform();

            // Load high scores.
            highScore = PlayerPrefs.GetFloat("HighScore");
            // PlayerPrefs returns 0 for missing keys, so a first run shows 0 coins and a high
            // score of 0.
            coins = PlayerPrefs.GetInt("Coins");
            sceneReference.coinsText.text = coins.ToString("F0");
            sceneReference.highScoreText.text = highScore.ToString("F0");

            // Toggle the current audio state.
            if (PlayerPrefs.GetString("Audio", "ON") == "OFF"){
                sceneReference.audioToggle.isOn = false;
            }

            // A missing key counts as ON; a stored value that is neither ON nor OFF leaves the
            // toggle as it is set in the scene.
            if (PlayerPrefs.GetString("Audio", "ON") == "ON"){
                sceneReference.audioToggle.isOn = true;
            }
            
            // Toggle the 3D buttons for the player controller.
            if (PlayerPrefs.GetString("UIButtonController", "OFF") == "OFF"){
                // Unlike audio, the on-screen controller defaults to OFF when no value has been
                // saved.
                sceneReference.UIButtonControllerToggle.isOn = false;
            }

            if (PlayerPrefs.GetString("UIButtonController", "OFF") == "ON"){
                sceneReference.UIButtonControllerToggle.isOn = true;
            }

            // Load quality level.
            int qualityLevel = PlayerPrefs.GetInt("Quality", QualitySettings.GetQualityLevel());
            // Uses the saved level, or the current one if none was saved; passing true also
            // applies the costly quality changes straight away.
            QualitySettings.SetQualityLevel(qualityLevel, true);
            menuSettings.qualityString = menuSettings.qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
            sceneReference.qualityText.text = menuSettings.qualityString;
            // Applies the restored toggle state to the AudioListener and writes the preference
            // back.
            ToggleAudio();

            // Start gameplay.
            Time.timeScale = 1;

        }
    }

    // The screen bend and "Random Bend" code.
    public void Update ()
    {
        // The random block only changes screenBendX and screenBendY; the blocks below apply them.
        if (enableScreenBend == Switch.On)
        {
            if (randomizeBend == Switch.On)
            {
                // Time between new random bends.
                resetTimer -= 1 * Time.deltaTime;

                // On expiry a new target is drawn on each axis between the minimum and maximum;
                // with minimum (-0.02, -0.01) and maximum (0.02, 0.01), targetBendX falls in
                // [-0.02, 0.02].
                if (resetTimer <= 0)
                {
                    resetTimer = newBendTimer;
                    targetBendX = Random.Range (minimumBend.x, maximumBend.x);
                    targetBendY = Random.Range (minimumBend.y, maximumBend.y);
                }

                // SmoothDamp moves the bend toward the target and takes roughly bendSmoothSpeed
                // seconds to close the gap.
                screenBendX = Mathf.SmoothDamp (screenBendX, targetBendX, ref xVelocity, bendSmoothSpeed);
                screenBendY = Mathf.SmoothDamp (screenBendY, targetBendY, ref yVelocity, bendSmoothSpeed);

                // In random mode FindShader runs here and again in the next block, so the new
                // values reach the materials this frame.
                FindShader (screenBendShader.name);
            }
        }

        // Apply the shader.
        if (enableScreenBend == Switch.On)
        {
            // Runs every frame while the bend is on, so inspector edits to screenBendX and
            // screenBendY show at once.
            FindShader (screenBendShader.name);
        }

        // Apply standard shader.
        if (enableScreenBend == Switch.Off)
        {
            // The literal "Standard" is matched against shader names in FindShader; the
            // standardShader field is the shader that bent materials are switched back to.
            FindShader ("Standard");
        }
        
        // Score the player based on distance...
        if (Application.isPlaying)
        {
            // Update keeps running while timeScale is 0, so ESC can still resume a paused game.
            if (canScore) {
                // Pause the game when ESC is pressed...
                if (menuSettings.pauseOnESC)
                {
                    if (Input.GetKeyDown("escape"))
                    {
                        if (menuSettings.gamePaused)
                        {
                            ResumeGame();
                        }
                        else
                        {
                            PauseGame();
                        }
                    }
                }

                // Scaled time adds about one point per second and nothing while paused; the text
                // rounds, so a score of 2.6 shows as "3".
                score += 1 * Time.deltaTime;
                sceneReference.coinsText.text = coins.ToString("F0");
                sceneReference.scoreText.text = score.ToString("F0");
                sceneReference.highScoreText.text = highScore.ToString("F0");
                // Saved every frame while scoring, so coins from CollectCoin are stored on the
                // next frame.
                PlayerPrefs.SetInt("Coins", coins);

                // highScore itself is not raised, so the high score text keeps the value loaded in
                // Start while the saved value follows the score upward.
                if (score > highScore)
                {
                    PlayerPrefs.SetFloat("HighScore", score);
                } 
            }
        }
    }

    /// <summary>
    /// A coin adds 1 to both score and coins and plays clip 1, the pickup sound.
    /// </summary>
    public void CollectCoin()
    {
        PlayAudioClip(1);
        score++;
        coins++;
    }

    // This function is applying the shader, however, the shader must be set to "rendering mode -> opaque" or "transparent" BEFORE applying it, and be a part of the material.
    void FindShader (string shaderName)
    {
        // Filling the "Screen Bend Materials" list...
        if (shaderName == "Standard")
        {
            // Both branches collect every distinct material used by any Renderer that
            // Resources.FindObjectsOfTypeAll returns, which includes inactive objects; these are
            // shared materials, so a change affects every renderer using them.
            List<Material> allMaterialsList = new List<Material>();

            foreach (Renderer renderer in Resources.FindObjectsOfTypeAll <Renderer>())
            {
                foreach (Material material in renderer.sharedMaterials)
                {
                    // The Contains check removes duplicates when several renderers share a
                    // material.
                    if (!allMaterialsList.Contains(material))
                    {
                        allMaterialsList.Add(material);
                    }
                }
            }

            // Clear the list then add back only the materials that we want to control with the screen bend effect and shader.
            screenBendMaterials.Clear();

            foreach (Material material in allMaterialsList)
            {
                // Materials already on a shader named "Standard" are only listed, not changed.
                if ((material != null) && (material.shader != null) && material.shader.name != null && material.shader.name == shaderName)
                {
                    screenBendMaterials.Add(material);
                }

                // Materials still on the bend shader are listed and moved to standardShader, so
                // switching the bend off reverts them on the next Update.
                if ((material != null) && (material.shader != null) && material.shader.name != null && material.shader.name == screenBendShader.name)
                {
                    screenBendMaterials.Add(material);
                    material.shader = standardShader;
                }
            }
        }

        // Adjust the shader properties...
        if (shaderName == screenBendShader.name)
        {
            List<Material> allMaterialsList = new List<Material>();

            foreach (Renderer renderer in Resources.FindObjectsOfTypeAll <Renderer>())
            {
                foreach (Material material in renderer.sharedMaterials)
                {
                    if (!allMaterialsList.Contains(material))
                    {
                        allMaterialsList.Add(material);
                    }
                }
            }

            // Clear the list then add back only the materials that we want to control with the screen bend effect and shader.
            screenBendMaterials.Clear();

            foreach (Material material in allMaterialsList)
            {
                // After this switch the material's shader name equals shaderName, so the second
                // check below also matches in the same pass and the new bend values are written at
                // once.
                if ((material != null) && (material.shader != null) && material.shader.name != null && material.shader.name == standardShader.name)
                {
                    screenBendMaterials.Add(material);
                    material.shader = screenBendShader;
                }

                if ((material != null) && (material.shader != null) && material.shader.name != null && material.shader.name == shaderName)
                {
                    screenBendMaterials.Add(material);
                    // These property names have to exist in the bend shader for the bend to show.
                    material.SetFloat("_BendX", screenBendX);
                    material.SetFloat("_BendY", screenBendY);
                }
            }
        }
    }

    /// <summary>
    /// Each call places a new platform 100 units further along z than the last one spawned and
    /// makes it the base for the next call.
    /// </summary>
    public void SpawnPlatform()
    {
        Quaternion eRot = Quaternion.identity;
        eRot.eulerAngles = sceneReference.player.eulerAngles;
        // The integer overload of Random.Range excludes its upper bound, so this picks an index
        // from 0 to Length - 1; an empty array fails here.
        GameObject eObj = platforms[Random.Range(0, platforms.Length)];
        // x comes from the previous platform and y is fixed at 0; for a previous platform at local
        // (0, 0, 200) the new one goes to (0, 0, 300).
        Vector3 ePos = new Vector3(sceneReference.tmpPlatform.transform.localPosition.x, 0, sceneReference.tmpPlatform.transform.localPosition.z + 100);
        sceneReference.tmpPlatform = Instantiate(eObj, ePos, eRot);
        // Parenting after Instantiate keeps the world position, and storing the new platform in
        // tmpPlatform chains the next spawn from it.
        sceneReference.tmpPlatform.transform.parent = sceneReference.platformContainer.transform;
    }

    /// <summary>
    /// Clearing canScore stops score growth, saving and ESC pausing in Update. The player is moved
    /// back 1 unit on z, the camera controller script is disabled, and the on-screen controls are
    /// hidden.
    /// </summary>
    public void PlayerDead()
    {
        // Show the retry button.
        canScore = false;
        sceneReference.retryButton.SetActive(true);
        Vector3 tmpPlayer = sceneReference.player.position;
        tmpPlayer.z -= 1;
        sceneReference.player.position = tmpPlayer;
        sceneReference.levelCamera.GetComponent <UnityStandardAssets.Cameras.ER_CameraController>().enabled = false;
        sceneReference.UIButtonControllerWindow.SetActive(false);
        sceneReference.shootButton.SetActive(false);
    }

    /// <summary>
    /// Each call creates a new GameObject with an AudioSource under soundContainer. Numbers 0 to 5
    /// choose music, pickup, death, jump, shoot and collision; other numbers play with no clip.
    /// </summary>
    public void PlayAudioClip(int clipNumber)
    {
        sceneReference.emptyObject = new GameObject();
        sceneReference.emptyObject.transform.parent = sceneReference.soundContainer.transform;
        // Added before the branches so every GetComponent call below finds the AudioSource.
        sceneReference.emptyObject.AddComponent <AudioSource>();

        // Level music...
        if (clipNumber == 0)
        {
            // Only the music loops, and it gets no ER_AudioDestroy, unlike the one-shot sounds.
            sceneReference.emptyObject.name = "Sound_Level Music";
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.levelMusic;
            sceneReference.emptyObject.GetComponent <AudioSource>().loop = true;
        }

        // Pickup sound...
        if (clipNumber == 1)
        {
            sceneReference.emptyObject.name = "Sound_Pickup Sound";
            sceneReference.emptyObject.AddComponent <ER_AudioDestroy>();
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.pickupSound;
        }

        // Death sound...
        if (clipNumber == 2)
        {
            sceneReference.emptyObject.name = "Sound_Death Sound";
            sceneReference.emptyObject.AddComponent <ER_AudioDestroy>();
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.deathSound;
        }

        // Jump sound...
        if (clipNumber == 3)
        {
            sceneReference.emptyObject.name = "Sound_Jump Sound";
            sceneReference.emptyObject.AddComponent <ER_AudioDestroy>();
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.jumpSound;
        }

        // Shoot sound...
        if (clipNumber == 4)
        {
            sceneReference.emptyObject.name = "Sound_Shoot Sound";
            sceneReference.emptyObject.AddComponent <ER_AudioDestroy>();
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.shootSound;
        }

        // Player collision sound...
        if (clipNumber == 5)
        {
            sceneReference.emptyObject.name = "Sound_Player Collision Sound";
            sceneReference.emptyObject.AddComponent <ER_AudioDestroy>();
            sceneReference.emptyObject.GetComponent <AudioSource>().clip = audioClips.playerCollision;
        }

        // emptyObject only keeps the latest sound object; earlier ones stay under soundContainer.
        sceneReference.emptyObject.GetComponent <AudioSource>().Play();
    }

    public void RetryButton()
    {
        // Reloads the current scene by index, so all state here resets while PlayerPrefs values
        // are kept.
        Application.LoadLevel(Application.loadedLevel);
    }

    // Pause the game.
    private void PauseGame()
    {
        // timeScale 0 stops scaled time, which halts score growth and physics; audio has to be
        // paused separately.
        menuSettings.gamePaused = true;
        Time.timeScale = 0;
        PauseAllAudio();
        sceneReference.pauseWindow.SetActive(true);
    }

    // Resume the game.
    private void ResumeGame()
    {
        // Mirrors PauseGame in reverse order.
        sceneReference.pauseWindow.SetActive(false);
        menuSettings.gamePaused = false;
        Time.timeScale = 1;
        ResumeAllAudio();
    }

    // Pause all audio.
    private void PauseAllAudio()
    {
        // FindObjectsOfType only returns sources on active objects, and sounds created after this
        // call are not paused.
        AudioSource[] allAudio = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
        for (int i = 0; i < allAudio.Length; i++)
        {
            allAudio[i].Pause();
        }
    }

    // Resume all audio.
    private void ResumeAllAudio()
    {
        AudioSource[] allAudio = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
        for (int i = 0; i < allAudio.Length; i++)
        {
            allAudio[i].UnPause();
        }
    }

    public void QualityUp()
    {
        // IncreaseLevel stops at the highest level; the label and the saved value are refreshed
        // from whatever level results.
        QualitySettings.IncreaseLevel();
        menuSettings.qualityString = menuSettings.qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
        sceneReference.qualityText.text = menuSettings.qualityString;
        PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
    }

    public void QualityDown()
    {
        // DecreaseLevel stops at the lowest level.
        QualitySettings.DecreaseLevel();
        menuSettings.qualityString = menuSettings.qualityTextPrefix + QualitySettings.names[QualitySettings.GetQualityLevel()];
        sceneReference.qualityText.text = menuSettings.qualityString;
        PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
    }

    public void PauseButton()
    {
        // Toggles pause like ESC, but works whether or not scoring is on.
        if (menuSettings.gamePaused)
        {
            ResumeGame();
        }
        else if (!menuSettings.gamePaused)
        {
            PauseGame();
        }
    }

    // (Settings button) Display the settings window.
    public void SettingsButton()
    {
        // activeInHierarchy is false when a parent is inactive, so in that case this sets the
        // window active even if it already was.
        if (sceneReference.settingsWindow.activeInHierarchy)
        {
            sceneReference.settingsWindow.SetActive(false);
        }
        else
        {
            sceneReference.settingsWindow.SetActive(true);
        }
    }

    // Restart the game.
    public void RestartButton()
    {
        // Same reload as RetryButton.
        Application.LoadLevel (Application.loadedLevel);
    }

    // QUIT, Application!
    public void QuitGameButton()
    {
        Application.Quit();
    }

    // Hide the settings window.
    public void BackButton()
    {
        // Closing settings returns to the pause window and its button.
        sceneReference.pauseWindow.SetActive (true);
        sceneReference.pauseButton.SetActive (true);
        sceneReference.settingsWindow.SetActive (false);
    }

    public void ToggleAudio()
    {
        // AudioListener.pause mutes or unmutes everything; when audio is turned on during a pause,
        // each source is paused again so sounds stay paused until the game resumes.
        if (sceneReference.audioToggle.isOn)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetString("Audio", "ON");
            if (menuSettings.gamePaused)
            {
                PauseAllAudio();
                canPlayAudio = true;
            }
        }
        else if (!sceneReference.audioToggle.isOn)
        {
            AudioListener.pause = true;
            PlayerPrefs.SetString("Audio", "OFF");
            canPlayAudio = false;
        }
    }

    public void ToggleUIButtonController()
    {
        // Only saved here; Start reads the preference back and StartGame reads the toggle
        // directly.
        if (sceneReference.UIButtonControllerToggle.isOn)
        {
            PlayerPrefs.SetString("UIButtonController", "ON");
        }
        else if (!sceneReference.UIButtonControllerToggle.isOn)
        {
            PlayerPrefs.SetString("UIButtonController", "OFF");
        }
    }
    
    public void PlayButton()
    {
        // Shows the gameplay UI and starts the ready animation; scoring only begins when StartGame
        // is called.
        sceneReference.playButton.SetActive (false);
        sceneReference.gameplayWindow.SetActive (true);
        sceneReference.pauseButton.SetActive (true);
        sceneReference.animationController.Ready ();
    }

    // The game is actually starting now.
    public void StartGame()
    {
        canScore = true;
        // Destroy takes effect at the end of the frame, and the field is cleared so nothing uses
        // the destroyed camera.
        Destroy (sceneReference.menuCamera);
        sceneReference.menuCamera = null;
        sceneReference.levelCamera.SetActive (true);
        sceneReference.player.gameObject.SetActive (true);

        // The on-screen controller appears only if its toggle is on when the game starts.
        if (sceneReference.UIButtonControllerToggle.isOn)
        {
            sceneReference.UIButtonControllerWindow.SetActive (true);
        }

        if (controllerType == ControllerType.Mobile)
        {
            sceneReference.shootButton.SetActive (true);
        }
    }

    /// <summary>
    /// Design values that Start copies once into the scene's ER_PlayerController.
    /// </summary>
    [System.Serializable]
    public class PlayerController
    {
        public float movementSpeed;
        public float jumpSpeed;
        /// <summary>
        /// Used as the y value of Physics.gravity, so negative values pull downward.
        /// </summary>
        public float gravity;
        public float projectileSpeed;
        public float invincibleDuration;
        public Color invincibleColor;
        public Color normalColor;
    }

    /// <summary>
    /// Clip names act as keys into the player's Animation component; each AnimSpeed becomes that
    /// clip's playback speed, where 1 is normal and 0.5 is half speed.
    /// </summary>
    [System.Serializable]
    public class PlayerAnimation
    {
        [Header ("Run Animation")]
        public string runName;

        [Range (0, 1)]
        public float runAnimSpeed;

        [Header ("Jump Animation")]
        public string jumpName;

        [Range (0, 1)]
        public float jumpAnimSpeed;

        [Header ("Slide Animation")]
        public string slideName;
        [Range (0, 1)]
        public float slideAnimSpeed;
        [Range (0, 10)]
        public float slideDuration;
        /// <summary>
        /// Copied to the player controller, which uses it while sliding.
        /// </summary>
        public float slidingColliderHeight;

        [Header ("Shoot Animation")]
        public string shootName;

        [Range (0, 1)]
        public float shootAnimSpeed;
        [Range (0, 10)]
        public float shootDuration;
        /// <summary>
        /// Copied to the player controller with shootDuration to time the projectile within the
        /// shoot animation.
        /// </summary>
        [Range (0, 2)]
        public float projectileSpawnDelay;

        [Header ("Die Animation")]
        public string dieName;
        [Range (0, 1)]
        public float dieAnimSpeed;

        [Header ("Ready Animation")]
        public string readyName;
        [Range (0, 1)]
        public float readyAnimSpeed;
        /// <summary>
        /// Copied to the animation controller with the ready clip name.
        /// </summary>
        [Range (0, 10)]
        public float readyDuration;

        [Header ("Idle Animation")]
        public string idleName;

        [Range (0, 1)]
        public float idleAnimSpeed;
    }

    /// <summary>
    /// PlayAudioClip picks these by number, from levelMusic at 0 to playerCollision at 5.
    /// </summary>
    [System.Serializable]
    public class AudioClips
    {
        public AudioClip levelMusic;
        public AudioClip pickupSound;
        public AudioClip deathSound;
        public AudioClip jumpSound;
        public AudioClip shootSound;
        public AudioClip playerCollision;
    }

    [System.Serializable]
    public class MenuSettings
    {
        /// <summary>
        /// ESC pausing is also skipped unless scoring is on.
        /// </summary>
        public bool pauseOnESC;

        [HideInInspector]
        public bool gamePaused;
        /// <summary>
        /// Put in front of the quality level name to build the quality label.
        /// </summary>
        public string qualityTextPrefix;
        [HideInInspector]
        public string qualityString;
    }
    
    /// <summary>
    /// Scene objects that this manager configures at runtime; most are wired in the inspector.
    /// </summary>
    [System.Serializable]
    public class SceneReference
    {
        // The player.
        public Transform player;

        // The player animation controller.
        public ER_AnimationController animationController;

        // The player controller script.
        public ER_PlayerController playerController;

        [Header ("Containers")]
        public GameObject platformContainer;
        public GameObject soundContainer;

        [HideInInspector]
        public GameObject tmpPlatform;
        [HideInInspector]
        public GameObject emptyObject;

        [Header ("UI")]
        public GameObject playButton;
        public GameObject retryButton;
        public GameObject pauseButton;
        public GameObject shootButton;
        public GameObject pauseWindow;
        public GameObject settingsWindow;
        public GameObject gameplayWindow;
        public GameObject UIButtonControllerWindow;
        public Toggle audioToggle;
        public Toggle UIButtonControllerToggle;
        public Text qualityText;
        public Text coinsText;
        public Text scoreText;
        public Text highScoreText;

        [Header ("Cameras")]
        public GameObject menuCamera;
        public GameObject levelCamera;
        public GameObject gameOverCamera;

        [Header ("Projectile")]

        // Adjust the spawn position of the projectile if needed.
        public Transform projectileSpawnPoint;

        // The projectile and projectile spawn point.
        public Rigidbody projectilePrefab;
        /// <summary>
        /// Given to the player instead of projectilePrefab when enableScreenBend is On at Start.
        /// </summary>
        public Rigidbody bendProjectilePrefab;

        [Header ("Invincible Color Change")]

        // A material to change when player is invincible (Requires material with Source shader specular).
        public Material playerMaterial;
    }
}
