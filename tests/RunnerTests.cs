/*
 * Exercises the endless runner end to end: each test builds the scene through RunnerScene.Build,
 * drives it with simulated frames, keys, touches and ER_GameManager's button handlers, and reads
 * results back from the objects in its sceneReference. Build runs one frame so the scene's startup
 * has happened before anything is checked. StartRun also presses play, waits out the ready
 * animation and lands the player, so the run is under way. The manager and scene fields are
 * rebuilt in every test, and the base constructor resets Host and deletes all PlayerPrefs, so
 * stored settings only matter when a test writes them before building.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

// The endless runner, in the example's scene.
public class RunnerTests : SceneTest
{
    ER_GameManager manager;
    ER_GameManager.SceneReference scene;

    void Build()
    {
        manager = RunnerScene.Build();
        scene = manager.sceneReference;
        // The single Step lets the scene's startup run; R1_run_setup checks what is in place after
        // it.
        Host.Step();
    }

    void StartRun()
    {
        Build();
        manager.PlayButton();
        // Waiting 0.1 s past readyDuration clears the ready phase, which R2_play shows ends
        // between 1.9 and 2.1 seconds after PlayButton.
        Host.Run(manager.playerAnimation.readyDuration + 0.1f);
        // R4_jump shows that a second jump press is ignored until Land is called again.
        RunnerScene.Land(manager);
    }

    /// <summary>
    /// Holds the key for exactly one frame, so each Press counts as a single input.
    /// </summary>
    void Press(string key) { Host.KeyDown(key); Host.Step(); Host.KeyUp(key); }
    bool Playing(string clip) => scene.animationController.GetComponent<Animation>().IsPlaying(clip);
    CapsuleCollider Body => scene.player.GetComponent<CapsuleCollider>();
    static Collider Tagged(string tag) => Go(tag, true, tag).AddComponent<BoxCollider>();
    /// <summary>
    /// int.Parse throws FormatException on anything but a plain integer, so a formatted score text
    /// would fail every test that reads it.
    /// </summary>
    int Score => int.Parse(scene.scoreText.text);

    [Fact]
    public void R1_run_setup()
    {
        // Stored before building so the manager reads them at startup; the float high score 12.4
        // is shown without its fraction.
        PlayerPrefs.SetFloat("HighScore", 12.4f);
        PlayerPrefs.SetInt("Coins", 7);
        PlayerPrefs.SetString("Audio", "OFF");
        PlayerPrefs.SetString("UIButtonController", "ON");
        PlayerPrefs.SetInt("Quality", 3);
        manager = RunnerScene.Build();
        scene = manager.sceneReference;
        // Set before the first Step, so it only reaches the "run" clip if it is applied during
        // startup.
        manager.playerAnimation.runAnimSpeed = 0.5f;
        Host.Step();
        // The first section sits at z 100; R10_endless_sections shows the next one goes 100
        // further on.
        Assert.Equal(100, scene.tmpPlatform.transform.position.z);
        Assert.Equal(scene.platformContainer.transform, scene.tmpPlatform.transform.parent);
        Assert.Equal(("7", "12"), (scene.coinsText.text, scene.highScoreText.text));
        Assert.False(scene.audioToggle.isOn);
        Assert.True(scene.UIButtonControllerToggle.isOn);
        Assert.Equal("Quality: High", scene.qualityText.text);
        // "OFF" both unticks the toggle and pauses the global AudioListener.
        Assert.True(AudioListener.pause);
        Assert.Equal(-30, Physics.gravity.y);
        Assert.False(scene.playerController.mobileController);
        Assert.Equal(10, scene.playerController.movementSpeed);
        Assert.Equal(0.5f, scene.animationController.GetComponent<Animation>()["run"].speed);
        // Sounds play on their own objects named with a "Sound_" prefix.
        AudioSource music = GameObject.Find("Sound_Level Music").GetComponent<AudioSource>();
        Assert.True(music.loop && music.isPlaying);
    }

    [Fact]
    public void R2_play()
    {
        Build();
        // PlayButton swaps the menu for the gameplay UI at once; the player itself only appears
        // after the ready clip.
        manager.PlayButton();
        Assert.False(scene.playButton.activeSelf);
        Assert.True(scene.gameplayWindow.activeSelf && scene.pauseButton.activeSelf);
        Assert.True(Playing("ready"));
        Host.Run(1.9f);
        Assert.False(scene.player.gameObject.activeSelf);
        Host.Run(0.2f);
        // The menu camera is destroyed rather than hidden, so the reference compares equal to null
        // through Unity's overloaded ==.
        Assert.True(scene.menuCamera == null && scene.levelCamera.activeSelf && scene.player.gameObject.activeSelf);
        Assert.True(Playing("run"));
        // Two seconds of running give a score of 2.
        Host.Run(2);
        Assert.Equal(2, Score);
        Assert.False(scene.UIButtonControllerWindow.activeSelf || scene.shootButton.activeSelf);
    }

    [Fact]
    public void R2_mobile_controller_and_button_window()
    {
        Build();
        // With the Mobile type and the toggle set, calling StartGame directly shows the button
        // window and shoot button without the ready wait.
        manager.controllerType = ER_GameManager.ControllerType.Mobile;
        scene.UIButtonControllerToggle.isOn = true;
        manager.StartGame();
        Assert.True(scene.UIButtonControllerWindow.activeSelf && scene.shootButton.activeSelf);
    }

    [Fact]
    public void R3_lanes()
    {
        StartRun();
        // Lanes are at x -3, 0 and 3: the second right press stays at 3 and the third left press
        // stays at -3.
        Press("right");
        Press("right");
        Assert.Equal(3, scene.player.position.x);
        Press("left");
        Press("left");
        Press("left");
        Assert.Equal(-3, scene.player.position.x);
        // A touch moved 100 pixels right of where it began counts as a right swipe, taking the
        // player from -3 to 0; the same report repeated at once does nothing, but 0.4 s later it
        // moves the player again.
        Host.Touch(TouchPhase.Began, 500, 500);
        Host.Step();
        Host.Touch(TouchPhase.Moved, 600, 500);
        Host.Step();
        Assert.Equal(0, scene.player.position.x);
        Host.Touch(TouchPhase.Moved, 600, 500);
        Host.Step();
        Assert.Equal(0, scene.player.position.x);
        Host.Run(0.4f);
        Host.Touch(TouchPhase.Moved, 600, 500);
        Host.Step();
        Assert.Equal(3, scene.player.position.x);
    }

    [Fact]
    public void R3_lanes_clamp_between_steps()
    {
        StartRun();
        // A position between lanes goes to the outer lane, -1 to -3 and 1 to 3, rather than past
        // it.
        scene.player.position = new Vector3(-1, 1, 0);
        scene.playerController.MoveLeft();
        Assert.Equal(-3, scene.player.position.x);
        scene.player.position = new Vector3(1, 1, 0);
        scene.playerController.MoveRight();
        Assert.Equal(3, scene.player.position.x);
    }

    [Fact]
    public void R4_jump()
    {
        StartRun();
        Rigidbody body = scene.player.GetComponent<Rigidbody>();
        Press("up");
        // A jump sets a purely vertical velocity of 12 and starts the jump clip and sound.
        Assert.Equal(new Vector3(0, 12, 0), body.velocity);
        Assert.True(Playing("jump"));
        Assert.NotNull(GameObject.Find("Sound_Jump Sound"));
        // With velocity zeroed but no landing, a second press leaves it at zero: no jump in the
        // air.
        body.velocity = Vector3.zero;
        Press("up");
        Assert.Equal(Vector3.zero, body.velocity);
        RunnerScene.Land(manager);
        Host.Step();
        Assert.True(Playing("run"));
    }

    [Fact]
    public void R5_slide()
    {
        StartRun();
        Transform follow = GameObject.Find("Player Model Follow Target").transform;
        float y = scene.player.position.y;
        // Sliding halves the capsule from 3 to 1.5 and moves the model's follow target onto "Slide
        // Target"; after 1.1 s both are back and the player is 2 units higher than before.
        Press("down");
        Assert.Equal(1.5f, Body.height);
        Assert.Equal(GameObject.Find("Slide Target").transform.position, follow.position);
        Assert.True(Playing("slide"));
        Host.Run(1.1f);
        Assert.Equal(3, Body.height);
        Assert.Equal(y + 2, scene.player.position.y);
        Assert.Equal(GameObject.Find("Run Target").transform.position, follow.position);
        Assert.True(Playing("run"));
    }

    [Fact]
    public void R6_shoot()
    {
        StartRun();
        // The clip and sound start at once, but the projectile only appears within the next 0.2 s,
        // at the spawn point's height, flying at 20 along z.
        Press("1");
        Assert.True(Playing("shoot"));
        Assert.NotNull(GameObject.Find("Sound_Shoot Sound"));
        Assert.Null(GameObject.Find("Bend Projectile(Clone)"));
        Host.Run(0.2f);
        GameObject shot = GameObject.Find("Bend Projectile(Clone)");
        Assert.Equal(scene.projectileSpawnPoint.position.y, shot.transform.position.y);
        Assert.Equal(new Vector3(0, 0, 20), shot.GetComponent<Rigidbody>().velocity);
        // A press 0.2 s after the first shot adds no projectile; a press after that does.
        Press("1");
        Host.Run(0.3f);
        Assert.Single(Object.FindObjectsOfType(typeof(Rigidbody)), r => r.name == "Bend Projectile(Clone)");
        Press("1");
        Host.Run(0.3f);
        Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType(typeof(Rigidbody)), r => r.name == "Bend Projectile(Clone)").Length);
        Host.Run(0.5f);
        // While sliding, PlayerShoot returns without setting shooting.
        Press("down");
        scene.playerController.PlayerShoot();
        Assert.False(scene.playerController.shooting);
    }

    [Fact]
    public void R7_invincible()
    {
        StartRun();
        // The drop is destroyed on the next frame and the material takes invincibleColor; an enemy
        // hit then destroys the enemy and leaves the controller enabled.
        var drop = Go("Drop").AddComponent<EnemyDrop>();
        Enter(drop, Body);
        Host.Step();
        Assert.True(drop == null);
        Assert.Equal(manager.playerController.invincibleColor, scene.playerMaterial.color);
        Collider enemy = Tagged("Enemy");
        Enter(scene.player, enemy);
        Host.Step();
        Assert.True(enemy == null && scene.playerController.enabled);
        // After 5.1 s the colour is normal again and an enemy hit disables the controller without
        // waiting a frame.
        Host.Run(5.1f);
        Assert.Equal(manager.playerController.normalColor, scene.playerMaterial.color);
        Enter(scene.player, Tagged("Enemy"));
        Assert.False(scene.playerController.enabled);
    }

    [Fact]
    public void R7_enemy_pit_kills_through_invincibility()
    {
        StartRun();
        scene.playerController.Invincible();
        // Invincible() guards against obstacles, but an "Enemy Pit" still disables the controller.
        Enter(scene.player, Tagged("Obstacle"));
        Assert.True(scene.playerController.enabled);
        Enter(scene.player, Tagged("Enemy Pit"));
        Assert.False(scene.playerController.enabled);
    }

    [Fact]
    public void R8_death()
    {
        StartRun();
        scene.UIButtonControllerWindow.SetActive(true);
        float z = scene.player.position.z;
        // The hit knocks the player back 1 unit along z and ends the run: die clip, retry button,
        // camera follow and all player input off.
        Enter(scene.player, Tagged("Obstacle"));
        Assert.Equal(z - 1, scene.player.position.z);
        Assert.NotNull(GameObject.Find("Sound_Player Collision Sound"));
        Assert.True(Playing("die"));
        Assert.True(scene.retryButton.activeSelf);
        Assert.False(scene.levelCamera.GetComponent<ER_CameraController>().enabled);
        Assert.False(scene.UIButtonControllerWindow.activeSelf || scene.shootButton.activeSelf || scene.playerController.enabled);
        // After one more frame the score stops changing.
        Host.Step();
        int score = Score;
        Host.Run(2);
        Assert.Equal(score, Score);
    }

    [Fact]
    public void R9_coins_and_score()
    {
        // A stored high score of 3 shows that a coin alone does not overwrite it; 2.5 s of running
        // later it does.
        PlayerPrefs.SetFloat("HighScore", 3);
        StartRun();
        Collider coin = Tagged("Coin");
        // The coin is destroyed on the next frame, adds 1 to both coins and score, and "Coins" is
        // saved at once.
        Enter(scene.player, coin);
        Host.Step();
        Assert.True(coin == null);
        Assert.NotNull(GameObject.Find("Sound_Pickup Sound"));
        Assert.Equal(("1", 1), (scene.coinsText.text, Score));
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(3, PlayerPrefs.GetFloat("HighScore"));
        Host.Run(2.5f);
        Assert.True(PlayerPrefs.GetFloat("HighScore") > 3);
    }

    [Fact]
    public void R10_endless_sections()
    {
        StartRun();
        GameObject first = scene.tmpPlatform;
        // The platform trigger destroys the current section and makes a new one at z 200 in the
        // same container.
        Enter(scene.player, GameObject.Find("Platform Trigger").GetComponent<BoxCollider>());
        Host.Step();
        Assert.True(first == null);
        Assert.Equal(200, scene.tmpPlatform.transform.position.z);
        Assert.Equal(scene.platformContainer.transform, scene.tmpPlatform.transform.parent);
    }

    [Fact]
    public void R11_pause()
    {
        StartRun();
        AudioSource music = GameObject.Find("Sound_Level Music").GetComponent<AudioSource>();
        // Escape sets Time.timeScale to 0 and stops the music; two seconds of frames then leave
        // the score text unchanged.
        Press("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(scene.pauseWindow.activeSelf);
        Assert.False(music.isPlaying);
        string score = scene.scoreText.text;
        Host.Run(2);
        Assert.Equal(score, scene.scoreText.text);
        manager.PauseButton();
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.pauseWindow.activeSelf);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void R12_settings()
    {
        Build();
        manager.SettingsButton();
        Assert.True(scene.settingsWindow.activeSelf);
        manager.BackButton();
        Assert.False(scene.settingsWindow.activeSelf);
        Assert.True(scene.pauseWindow.activeSelf && scene.pauseButton.activeSelf);
        // With no stored quality one step down gives "Very Low", and six steps up stop at 5,
        // "Ultra".
        manager.QualityDown();
        Assert.Equal("Quality: Very Low", scene.qualityText.text);
        for (int i = 0; i < 6; i++) manager.QualityUp();
        Assert.Equal(("Quality: Ultra", 5), (scene.qualityText.text, PlayerPrefs.GetInt("Quality")));
        // ToggleAudio and ToggleUIButtonController read isOn, so each toggle is set before its
        // call.
        scene.audioToggle.isOn = false;
        manager.ToggleAudio();
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("Audio"));
        scene.UIButtonControllerToggle.isOn = true;
        manager.ToggleUIButtonController();
        Assert.Equal("ON", PlayerPrefs.GetString("UIButtonController"));
    }

    [Fact]
    public void R13_retry_restart_quit()
    {
        Build();
        // Makes level 4 current; Retry and Restart both reload it, as the captured console output
        // shows.
        Application.LoadLevel(4);
        Assert.Contains("LoadLevel 4", Log(manager.RetryButton));
        Assert.Contains("LoadLevel 4", Log(manager.RestartButton));
        manager.QuitGameButton();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void R14_screen_bend()
    {
        Build();
        Material material = scene.tmpPlatform.GetComponent<Renderer>().material;
        Assert.Equal(manager.screenBendShader, material.shader);
        Assert.Equal(0.01f, material.GetFloat("_BendX"));
        // One frame after randomising, smoothing at 0.1 has moved screenBendX only part way from
        // 0.01; two seconds put both values inside the min–max box and copy them to the material.
        manager.randomizeBend = ER_GameManager.Switch.On;
        manager.minimumBend = new Vector2(0.02f, -0.04f);
        manager.maximumBend = new Vector2(0.04f, -0.02f);
        manager.bendSmoothSpeed = 0.1f;
        manager.newBendTimer = 100;
        Host.Step();
        Assert.InRange(manager.screenBendX, 0.01f, 0.02f);
        Host.Run(2);
        Assert.InRange(manager.screenBendX, 0.02f, 0.04f);
        Assert.InRange(manager.screenBendY, -0.04f, -0.02f);
        Assert.Equal(manager.screenBendX, material.GetFloat("_BendX"));
        Assert.Equal(manager.screenBendY, material.GetFloat("_BendY"));
        // Switching the bend off restores the standard shader on the next frame.
        manager.enableScreenBend = ER_GameManager.Switch.Off;
        Host.Step();
        Assert.Equal(manager.standardShader, material.shader);
    }

    [Fact]
    public void R15_one_shot_sounds()
    {
        StartRun();
        // The pickup sound's object is gone within 0.5 s while the looping music object remains.
        manager.CollectCoin();
        Host.Step();
        Assert.NotNull(GameObject.Find("Sound_Pickup Sound"));
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("Sound_Pickup Sound"));
        Assert.NotNull(GameObject.Find("Sound_Level Music"));
    }

    [Fact]
    public void R16_spin()
    {
        Go("Coin").AddComponent<ER_RotateObject>().rotateSpeed = 90;
        Host.Run(1);
        Assert.Equal(90, GameObject.Find("Coin").transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void R17_scrolling_texture()
    {
        GameObject road = Go("Road");
        road.AddComponent<Renderer>().material = new Material(Shader.Find("Standard"));
        road.AddComponent<ER_ScrollingTexture>().scrollSpeed = 2;
        Host.Run(1);
        // The y offset moves by scrollSpeed per second, downward by default: -2 after 1 s.
        Assert.Equal(-2, road.GetComponent<Renderer>().material.mainTextureOffset.y, 0.001);
        road.GetComponent<ER_ScrollingTexture>().reverse = true;
        Host.Step();
        // The expected 2 + 2/60 is scrollSpeed times the elapsed 1 s plus one 1/60 s step,
        // positive after reverse; the second after StopScript must leave it unchanged.
        road.SendMessage("StopScript");
        Host.Run(1);
        Assert.Equal(2 + 2 / 60f, road.GetComponent<Renderer>().material.mainTextureOffset.y, 0.001);
    }

    [Fact]
    public void R18_camera_follow()
    {
        StartRun();
        Transform camera = scene.levelCamera.transform;
        // The camera keeps its exact offset to the running player, and holds still once an
        // obstacle ends the run.
        Vector3 offset = camera.position - scene.player.position;
        Host.Run(1);
        Assert.Equal(offset, camera.position - scene.player.position);
        Enter(scene.player, Tagged("Obstacle"));
        Vector3 stay = camera.position;
        Host.Run(1);
        Assert.Equal(stay, camera.position);
    }
}
