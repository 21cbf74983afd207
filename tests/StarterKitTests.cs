/*
 * Tests the starter kit's components one at a time in an otherwise empty scene: pickups and damage
 * sources that reach a "Player Stats" object, the stats' bars and texts, floating and fading GUI
 * text, a spawner, an IMGUI level select and several menus. Components whose fields must be in
 * place before Awake are added to inactive objects and switched on afterwards, and a Step then
 * runs their Start. Size expectations assume a 1920 by 1080 screen, so 0.05 of the height is a 54
 * pt font and 0.25 by 0.1 of the screen is 480 by 108. State between tests lives only in
 * PlayerPrefs and Host, which the base constructor clears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The starter kit's stats, pickups and menus.
public class StarterKitTests : SceneTest
{
    /// <summary>
    /// Set only by Stats(); tests that skip it leave this null.
    /// </summary>
    STK_PlayerStats stats;
    /// <summary>
    /// Every floating text field shares one registered prefab, so any popup is found as "Floating
    /// Text(Clone)".
    /// </summary>
    STK_PlayerStats.PlayerStatsUI ui;
    static Text NewText() => Go("Text").AddComponent<Text>();

    // "Player Stats" with thresholds 100, 250, 500 and health 50 of 100; Start not run yet.
    void Stats()
    {
        // Activated only at the end, so all these fields are set before Awake.
        stats = Off<STK_PlayerStats>("Player Stats");
        GameObject floating = Go("Floating Text");
        floating.AddComponent<GUIText>();
        Host.Prefab(floating);
        stats.characterFrameUI = ui = new STK_PlayerStats.PlayerStatsUI
        {
            healthBarText = NewText(), specialBarText = NewText(), experienceBarText = NewText(), levelText = NewText(), currencyText = NewText(),
            healthBarlider = Go("Slider").AddComponent<Slider>(), specialBarSlider = Go("Slider").AddComponent<Slider>(), experienceBarSlider = Go("Slider").AddComponent<Slider>(),
            FloatingHealthText = floating.transform, FloatingDamageText = floating.transform, FloatingExperienceText = floating.transform,
            FloatingCurrencyText = floating.transform, FloatingSpecialText = floating.transform
        };
        stats.maxHealth = 100;
        stats.currentHealth = 50;
        stats.maxLevel = 3;
        stats.experienceRequired = new[] { 100, 250, 500 };
        stats.maxSpecial = 10;
        stats.playerObjectName = "Hero";
        // Inactive until death; S2 expects it shown afterwards.
        stats.gameOverObject = Go("Game Over", false);
        stats.gameObject.SetActive(true);
    }

    /// <summary>
    /// Throws NullReferenceException when no popup exists, so it is only called after an event that
    /// shows one.
    /// </summary>
    static string FloatingText() => GameObject.Find("Floating Text(Clone)").GetComponent<GUIText>().text;

    [Fact]
    public void S1_stats_setup()
    {
        // 300 experience has passed 100 and 250, so the level reads 2 and the bar runs to the next
        // threshold, 500.
        PlayerPrefs.SetInt("exp", 300);
        PlayerPrefs.SetInt("Currency", 1500);
        Stats();
        Host.Step();
        Assert.Equal(("2", "300 / 500"), (ui.levelText.text, ui.experienceBarText.text));
        Assert.Equal((500f, 300f), (ui.experienceBarSlider.maxValue, ui.experienceBarSlider.value));
        // "C0" formats currency in the current culture, so the expectation is built the same way
        // rather than as a fixed string.
        Assert.Equal(1500.ToString("C0"), ui.currencyText.text);
        Assert.Equal(("50 / 100", 50f), (ui.healthBarText.text, ui.healthBarlider.value));
    }

    [Fact]
    public void S2_damage()
    {
        Stats();
        Collider hero = Player("Hero");
        var spikes = Go("Spikes").AddComponent<STK_DamagePlayer>();
        spikes.damage = 30;
        spikes.damageOverTime = 1;
        Host.Step();
        // 50 − 30 = 20 and the popup shows the damage; a stay then removes damageOverTime, 1 more.
        spikes.SendMessage("OnCollisionEnter", new Collision(hero));
        Assert.Equal(20, stats.currentHealth);
        Assert.Equal("30", FloatingText());
        spikes.SendMessage("OnCollisionStay", new Collision(hero));
        Assert.Equal(19, stats.currentHealth);
        Host.Step();
        Assert.True(hero.gameObject.activeSelf);
        // A second 30 hit takes 19 below zero; on the next frame the hero is switched off and the
        // game-over object shown.
        spikes.SendMessage("OnCollisionEnter", new Collision(hero));
        Host.Step();
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(stats.gameOverObject.activeSelf);
    }

    [Fact]
    public void S2_zero_health_is_death_and_others_do_no_damage()
    {
        Stats();
        Collider hero = Player("Hero");
        var spikes = Go("Spikes").AddComponent<STK_DamagePlayer>();
        spikes.damage = 50;
        Host.Step();
        // A collider that is not the player takes nothing; then 50 damage from 50 reaches exactly
        // 0, which already counts as death.
        spikes.SendMessage("OnCollisionEnter", new Collision(Go("Rock").AddComponent<BoxCollider>()));
        Assert.Equal(50, stats.currentHealth);
        spikes.SendMessage("OnCollisionEnter", new Collision(hero));
        Host.Step();
        Assert.False(hero.gameObject.activeSelf);
    }

    [Fact]
    public void S3_healing()
    {
        Stats();
        // The heart is destroyed on pickup; the spring stays and also heals while touched.
        var pickup = Go("Heart").AddComponent<STK_HealthPickup>();
        pickup.health = 30;
        var zone = Go("Spring").AddComponent<STK_HealthPickup>();
        zone.health = 30;
        zone.healthOverTime = 2;
        zone.destroyOnCollision = false;
        Host.Step();
        Enter(pickup, Player());
        Host.Step();
        Assert.Equal(80, stats.currentHealth);
        Assert.True(pickup == null);
        // The 2D enter handler heals too: 80 + 30 is capped at maxHealth 100.
        zone.SendMessage("OnTriggerEnter2D", Go("Player", true, "Player").AddComponent<Collider2D>());
        Host.Step();
        Assert.Equal(100, stats.currentHealth);
        Assert.False(zone == null);
        // From 90, one 3D and one 2D stay add healthOverTime 2 each, giving 94.
        stats.currentHealth = 90;
        zone.SendMessage("OnTriggerStay", Player());
        zone.SendMessage("OnTriggerStay2D", Go("Player", true, "Player").AddComponent<Collider2D>());
        Assert.Equal(94, stats.currentHealth);
    }

    [Fact]
    public void S4_experience()
    {
        Stats();
        Host.Step();
        var orb = Go("Orb").AddComponent<STK_ExperiencePickup>();
        // 120 experience passes only the 100 threshold: level 1, bar toward 250, with exp and
        // level both saved in PlayerPrefs.
        orb.experience = 120;
        Enter(orb, Player());
        Host.Step();
        Assert.True(orb == null);
        Assert.Equal((120, "1", "120 / 250"), (PlayerPrefs.GetInt("exp"), ui.levelText.text, ui.experienceBarText.text));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void S4_experience_overshoots_then_stops_at_the_last_level()
    {
        Stats();
        stats.maxLevel = 1;
        stats.experienceRequired = new[] { 100 };
        PlayerPrefs.SetInt("exp", 90);
        Host.Step();
        // ApplyExp takes 90 to 140 without clipping at the single threshold of 100.
        stats.SendMessage("ApplyExp", 50);
        Assert.Equal((140, "1"), (PlayerPrefs.GetInt("exp"), ui.levelText.text));
        // At the last level a further orb is still consumed but adds nothing.
        var orb = Go("Orb").AddComponent<STK_ExperiencePickup>();
        orb.experience = 50;
        orb.SendMessage("OnTriggerEnter2D", Go("Player", true, "Player").AddComponent<Collider2D>());
        Host.Step();
        Assert.True(orb == null);
        Assert.Equal(140, PlayerPrefs.GetInt("exp"));
    }

    [Fact]
    public void S5_gold()
    {
        PlayerPrefs.SetInt("Currency", 100);
        Stats();
        Host.Step();
        var gold = Go("Gold").AddComponent<STK_GoldPickup>();
        // 100 stored plus 50 gives 150, saved, shown as currency and popped up as "50".
        gold.goldPickUpAmount = 50;
        Enter(gold, Player());
        Host.Step();
        Assert.True(gold == null);
        Assert.Equal(150, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(150.ToString("C0"), ui.currencyText.text);
        Assert.Equal("50", FloatingText());
    }

    [Fact]
    public void S6_special()
    {
        Stats();
        stats.currentSpecial = 5;
        // Slider's default maxValue is 1, so it is raised to let the slider show 10; 5 + 8 = 13 is
        // held to maxSpecial 10.
        ui.specialBarSlider.maxValue = 10;
        Host.Step();
        var gem = Go("Gem").AddComponent<STK_SpecialPickup>();
        gem.specialPickUpAmount = 8;
        Enter(gem, Player());
        Host.Step();
        Assert.True(gem == null);
        Assert.Equal(("10 / 10", 10f), (ui.specialBarText.text, ui.specialBarSlider.value));
    }

    [Fact]
    public void S7_floating_text()
    {
        GameObject text = Go("Text");
        // The text rises 0.05 screen heights per second, to 0.5375 at 0.75 s, while its alpha
        // falls to 0.5; by 1.55 s the object has destroyed itself.
        text.transform.position = new Vector3(0.5f, 0.5f, 0);
        Material material = text.AddComponent<GUIText>().material;
        text.AddComponent<STK_GUITextFloating>();
        Host.Run(0.75f);
        Assert.Equal(0.5 + 0.05 * 0.75, text.transform.position.y, 0.001);
        Assert.Equal(0.5, material.color.a, 0.01);
        Host.Run(0.8f);
        Assert.True(text == null);
    }

    [Fact]
    public void S8_text_scaler()
    {
        var scaler = Off<STK_GUITextScaler>();
        // Added before activation so the scaler finds it; 0.05 of a 1080 pixel height is fontSize
        // 54.
        scaler.gameObject.AddComponent<GUIText>();
        scaler.textScaleSlider = 0.05f;
        scaler.gameObject.SetActive(true);
        Assert.Equal(54, scaler.GetComponent<GUIText>().fontSize);
    }

    [Fact]
    public void S9_fade_in()
    {
        var fade = Go("Fade").AddComponent<STK_FadeTextureIn>();
        // With fadeSpeedIn 2 the alpha is 0 at start, 0.5 after 1 s and held at 1 by 2.5 s, drawn
        // at GUI.depth -1000.
        fade.fadeSpeedIn = 2;
        Host.Step();
        Assert.Equal(0, GUI.color.a);
        Host.Run(1);
        Assert.Equal(0.5, GUI.color.a, 0.001);
        Host.Run(1.5f);
        Assert.Equal(1, GUI.color.a);
        Assert.Equal(-1000, GUI.depth);
    }

    /// <summary>
    /// Instantiate appends "(Clone)", so this counts spawned enemies but not the prefab.
    /// </summary>
    static int Copies() => System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Enemy(Clone)").Length;

    /// <summary>
    /// Two enemies one second apart at (1, 2, 3), respawning 0.5 s after the newest copy is gone;
    /// the final Step already spawns the first.
    /// </summary>
    STK_Spawner Spawner()
    {
        GameObject enemy = Go("Enemy");
        Host.Prefab(enemy);
        var spawner = Go("Spawner").AddComponent<STK_Spawner>();
        spawner.spawnObject = enemy.transform;
        spawner.spawnPoint = Go("Spawn Point").transform;
        spawner.spawnPoint.position = new Vector3(1, 2, 3);
        spawner.spawnTotal = 2;
        spawner.timeBetweenSpawn = 1;
        spawner.respawn = true;
        spawner.respawnTimer = 0.5f;
        Host.Step();
        return spawner;
    }

    [Fact]
    public void S10_spawner()
    {
        STK_Spawner spawner = Spawner();
        Assert.Equal(1, Copies());
        // spawnCheck holds the newest copy, placed at the spawn point.
        Assert.Equal(new Vector3(1, 2, 3), spawner.spawnCheck.position);
        Host.Run(1);
        Assert.Equal(2, Copies());
        Host.Run(1);
        // Destroying the newest copy once both exist is followed by a respawn within 0.6 s.
        Object.Destroy(spawner.spawnCheck.gameObject);
        Host.Run(0.6f);
        Assert.Equal(2, Copies());
    }

    [Fact]
    public void S10_respawn_waits_for_the_newest_copy_and_the_timer()
    {
        STK_Spawner spawner = Spawner();
        // After 3 s there are still only 2: spawnTotal caps the count.
        Host.Run(3);
        Assert.Equal(2, Copies());
        // The respawn waits the full respawnTimer: at 0.4 s one copy remains, at 0.6 s two again.
        Object.Destroy(spawner.spawnCheck.gameObject);
        Host.Run(0.4f);
        Assert.Equal(1, Copies());
        Host.Run(0.2f);
        Assert.Equal(2, Copies());
        spawner.respawn = false;
        Host.Run(2);
        Object.Destroy(spawner.spawnCheck.gameObject);
        Host.Run(1);
        Assert.Equal(2, Copies());
    }

    STK_LevelSelect LevelSelect(bool locks)
    {
        // Built inactive so skin, levels, locks and back button are set before it starts.
        var select = Off<STK_LevelSelect>();
        select.menuSkin = new GUISkin();
        select.levels = new[] { "L1", "L2", "L3" };
        select.useLevelLocks = locks;
        select.textSize = 0.05f;
        // Width and height are screen fractions, which puts the back button at the top left under
        // a click at (50, 1050).
        select.backButton = new BackButtonLS { exitOnESC_Key = true, levelName = "Menu", width = 0.1f, height = 0.1f };
        select.gameObject.SetActive(true);
        Host.Step();
        return select;
    }

    // Level i's button starts 248.4 + 81 i pixels from the top; the wide button is at the bottom right.
    static void Level(int i) { Host.MouseDown(200, 1080 - 260 - 81 * i); Click(); }
    /// <summary>
    /// Host mouse y counts up from the bottom, unlike IMGUI, which is why Level subtracts from
    /// 1080.
    /// </summary>
    static void Load() { Host.MouseDown(1200, 200); Click(); }

    [Fact]
    public void S11_level_select()
    {
        LevelSelect(true);
        Assert.Equal(54, GUI.skin.button.fontSize);
        // Level(1) selects "L2"; the lock message and the key "unlockedLevel_2" both number levels
        // from 1, and until the key is set nothing loads.
        Level(1);
        Assert.Contains("This level is locked: Level 2", Log(Load));
        Assert.Equal("", Application.loadedLevelName);
        PlayerPrefs.SetInt("unlockedLevel_2", 1);
        Load();
        Assert.Equal("L2", Application.loadedLevelName);
        // L1 loads with no key stored, so the first level is not locked here.
        Level(0);
        Load();
        Assert.Equal("L1", Application.loadedLevelName);
        Host.MouseDown(50, 1050);
        Click();
        Assert.Equal("Menu", Application.loadedLevelName);
        // Clears the loaded name so Escape can be seen to load "Menu" on its own.
        Application.LoadLevel("");
        Host.KeyDown("escape");
        Host.Step();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void S11_scrollbar_stays_between_20_and_80_percent()
    {
        LevelSelect(false);
        Level(2);
        // Both drags on the scrollbar run past a screen edge; the later clicks, one 700 pixels
        // from the top, still land on L1 and then L3.
        Host.MouseDown(880, 800);
        Host.Step();
        Host.MouseMove(880, 0);
        Click();
        Host.MouseDown(200, 1080 - 700);
        Click();
        Load();
        Assert.Equal("L1", Application.loadedLevelName);
        Host.MouseDown(880, 150);
        Host.Step();
        Host.MouseMove(880, 1080);
        Click();
        Level(2);
        Load();
        Assert.Equal("L3", Application.loadedLevelName);
    }

    [Fact]
    public void S12_level_unlock()
    {
        // With neither use2DTrigger nor use3DTrigger set, both enter handlers do nothing; each
        // flag enables only its own handler, which saves the unlock key as 1 and loads
        // loadLevelName.
        var gate = Go("Gate").AddComponent<STK_LevelUnlock>();
        gate.unlockLevel = 3;
        gate.loadLevelName = "L3";
        Enter(gate, Player());
        gate.SendMessage("OnTriggerEnter2D", Player());
        Assert.Equal(("", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("unlockedLevel_3")));
        gate.use2DTrigger = true;
        gate.SendMessage("OnTriggerEnter2D", Player());
        Assert.Equal(("L3", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("unlockedLevel_3")));
        gate.use3DTrigger = true;
        gate.unlockLevel = 30;
        gate.loadLevelName = "L30";
        Enter(gate, Player());
        Assert.Equal(("L30", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("unlockedLevel_30")));
    }

    // Every UIButton, UIText and UIToggle field of a menu, at the same screen fractions.
    static T Menu<T>() where T : Component
    {
        T menu = Off<T>("Menu");
        // GetFields without binding flags returns only public fields; each gets its own inactive
        // object with a RectTransform and a Text.
        foreach (var field in typeof(T).GetFields())
        {
            var go = new GameObject(field.Name, typeof(RectTransform));
            go.SetActive(false);
            Text text = go.AddComponent<Text>();
            if (field.FieldType == typeof(STK_UI.UIButton))
                field.SetValue(menu, new STK_UI.UIButton { image = go.AddComponent<Image>(), button = go.AddComponent<Button>(), text = text, textSize = 0.05f, positionX = 0.1f, positionY = 0.2f, width = 0.25f, height = 0.1f });
            if (field.FieldType == typeof(STK_UI.UIText))
                field.SetValue(menu, new STK_UI.UIText { text = text, textSize = 0.05f, width = 0.5f, height = 0.1f });
            if (field.FieldType == typeof(STK_UI.UIToggle))
                field.SetValue(menu, new STK_UI.UIToggle { toggle = go.AddComponent<Toggle>(), toggleRect = (RectTransform)go.transform, image = go.AddComponent<Image>(), text = text, textSize = 0.05f, width = 0.05f, height = 0.05f, positionX = 0.5f, positionY = 0.5f });
            if (field.FieldType == typeof(Image)) field.SetValue(menu, go.AddComponent<Image>());
            if (field.FieldType == typeof(GUIText)) field.SetValue(menu, go.AddComponent<GUIText>());
            if (field.FieldType == typeof(GUITexture)) field.SetValue(menu, go.AddComponent<GUITexture>());
        }
        // T must declare a public qualityTextPrefix field, since GetField otherwise returns null
        // and SetValue throws; quality labels are checked against "Q: ".
        typeof(T).GetField("qualityTextPrefix").SetValue(menu, "Q: ");
        return menu;
    }

    /// <summary>
    /// A button counts as shown when its Button's object is active.
    /// </summary>
    static bool Shown(STK_UI.UIButton button) => button.button.gameObject.activeSelf;

    [Fact]
    public void S13_main_menu()
    {
        // Stored before activation so startup applies them: toggle off, audio paused, label "Q:
        // High".
        PlayerPrefs.SetString("Audio", "OFF");
        PlayerPrefs.SetInt("Quality", 3);
        var menu = Menu<STK_MainMenuAutoScale>();
        menu.playSceneName = "Game";
        menu.levelSelectSceneName = "Levels";
        menu.gameObject.SetActive(true);
        Host.Step();
        RectTransform play = menu.playButton.image.rectTransform;
        // 0.25 × 1920 = 480 wide and 0.1 × 1080 = 108 high, at 0.1 × 1920 = 192 and 0.2 × 1080 =
        // 216, with font 0.05 × 1080 = 54.
        Assert.Equal((480f, 108f, 192f, 216f, 54), (play.sizeDelta.x, play.sizeDelta.y, play.localPosition.x, play.localPosition.y, menu.playButton.text.fontSize));
        // The toggle is scaled to one tenth of its 96 by 54 pixel size.
        Assert.Equal(new Vector3(9.6f, 5.4f, 0), menu.audioToggle.toggleRect.localScale);
        Assert.Equal(new Vector3(480, 270, 0), menu.audioToggle.toggleRect.localPosition);
        Assert.Equal((960f, 54), (menu.qualityLabel.text.rectTransform.sizeDelta.x, menu.qualityLabel.text.fontSize));
        Assert.False(menu.audioToggle.toggle.isOn);
        Assert.True(AudioListener.pause);
        Assert.Equal("Q: High", menu.qualityLabel.text.text);
        menu.OptionsButton();
        Assert.True(Shown(menu.backButton) && menu.audioToggle.toggle.gameObject.activeSelf && !Shown(menu.playButton));
        menu.BackButton();
        Assert.True(Shown(menu.playButton) && !Shown(menu.backButton));
        // Quality goes from 3 to 4, "Very High", and is saved.
        menu.QualityUp();
        Assert.Equal(("Q: Very High", 4), (menu.qualityLabel.text.text, PlayerPrefs.GetInt("Quality")));
        menu.audioToggle.toggle.isOn = true;
        menu.UpdateAudio();
        Assert.Equal("ON", PlayerPrefs.GetString("Audio"));
        // Play hides the menu buttons, shows the loading text and texture, then loads
        // playSceneName.
        menu.PlayButton();
        Assert.True(!Shown(menu.playButton) && !Shown(menu.quitButton) && menu.loadingText.gameObject.activeSelf && menu.loadingTexture.gameObject.activeSelf);
        Assert.Equal("Game", Application.loadedLevelName);
        menu.LevelSelectButton();
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void S14_simple_menu()
    {
        var menu = Go("Menu").AddComponent<STK_MainMenuSimple>();
        menu.playScene = "Game";
        menu.levelSelectScene = "Levels";
        menu.mainMenuWindow = Go("Main");
        menu.settingsWindow = Go("Settings", false);
        menu.quitConfirmWindow = Go("Quit", false);
        Host.Step();
        // Each of SettingsButton and QuitGameButton toggles its window, the settings one swapping
        // places with the main window.
        menu.SettingsButton();
        Assert.True(menu.settingsWindow.activeSelf && !menu.mainMenuWindow.activeSelf);
        menu.SettingsButton();
        Assert.True(!menu.settingsWindow.activeSelf && menu.mainMenuWindow.activeSelf);
        menu.QuitGameButton();
        Assert.True(menu.quitConfirmWindow.activeSelf);
        menu.QuitGameButton();
        Assert.False(menu.quitConfirmWindow.activeSelf);
        menu.PlayButton();
        Assert.Equal("Game", Application.loadedLevelName);
        menu.LevelSelectButton();
        Assert.Equal("Levels", Application.loadedLevelName);
        // QuitGame requests the quit itself, unlike QuitGameButton, which only opens the confirm
        // window.
        menu.QuitGame();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void S15_pause_menu()
    {
        var menu = Menu<STK_Pause>();
        menu.pauseOnESC = true;
        menu.menuSceneName = "Menu";
        menu.gameObject.SetActive(true);
        var music = Go("Music").AddComponent<AudioSource>();
        // A 10 s clip, 441000 samples at 44100 Hz, so the music is still playing when the pause
        // comes.
        music.clip = AudioClip.Create("Music", 441000, 1, 44100, false);
        music.Play();
        // Shares the clip but is never played, to show resuming leaves silent sources alone.
        var stopped = Go("Stopped").AddComponent<AudioSource>();
        stopped.clip = music.clip;
        Host.Step();
        Assert.Equal(54, menu.audioToggle.text.fontSize);
        Host.KeyDown("escape");
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.True(menu.backgroundImage.gameObject.activeSelf && Shown(menu.restartButton) && Shown(menu.quitButton));
        // PauseButton resumes time and only the source that was playing.
        menu.PauseButton();
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying && !stopped.isPlaying);
        Assert.False(menu.backgroundImage.gameObject.activeSelf || Shown(menu.restartButton));
        menu.OptionsButton();
        Assert.True(Shown(menu.backButton) && !Shown(menu.pauseButton));
        menu.BackButton();
        Assert.True(Shown(menu.pauseButton) && !Shown(menu.backButton));
        // Pausing, opening options and then pressing Escape closes everything and lets time run
        // again.
        menu.PauseButton();
        menu.OptionsButton();
        Host.KeyDown("escape");
        Host.Step();
        Assert.True(Shown(menu.pauseButton) && !Shown(menu.backButton) && !Shown(menu.restartButton) && Time.timeScale == 1);
        // From no stored quality, one step down stays at 0, "Very Low", and saves it.
        menu.QualityDown();
        Assert.Equal(("Q: Very Low", 0), (menu.qualityLabel.text.text, PlayerPrefs.GetInt("Quality")));
        menu.audioToggle.toggle.isOn = false;
        menu.UpdateAudio();
        Assert.Equal("OFF", PlayerPrefs.GetString("Audio"));
        // Paused again, so MainMenuButton is seen to restore time scale 1 on its way to "Menu".
        menu.PauseButton();
        menu.MainMenuButton();
        Assert.Equal(("Menu", 1f), (Application.loadedLevelName, Time.timeScale));
        // With no level loaded by index, Restart reloads index 0, as the captured console output
        // shows.
        Assert.Contains("LoadLevel 0", Log(menu.RestartButton));
        menu.QuitGameButton();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void S16_mute_on_load()
    {
        PlayerPrefs.SetString("Audio", "OFF");
        // The setting applies as soon as the component is added to an active object, before any
        // Step.
        Go("Mute").AddComponent<STK_MuteSound>();
        Assert.True(AudioListener.pause);
        PlayerPrefs.SetString("Audio", "ON");
        Go("Mute").AddComponent<STK_MuteSound>();
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void SendMessage_without_a_receiver_is_logged_only_when_required()
    {
        // "Player Stats" exists without a stats component, so the pickup's heal message has no
        // receiver and logs an error, while the damage path prints nothing.
        Go("Player Stats");
        var pickup = Go("Heart").AddComponent<STK_HealthPickup>();
        var spikes = Go("Spikes").AddComponent<STK_DamagePlayer>();
        Host.Step();
        Assert.Contains("SendMessage ApplyHealth has no receiver!", Log(() => Enter(pickup, Player())));
        Assert.Equal("", Log(() => spikes.SendMessage("OnCollisionEnter", new Collision(Player()))));
    }
}
