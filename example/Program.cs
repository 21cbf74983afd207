/*
 * Drives the endless runner through the stub engine, which has no device behind it.
 * RunnerScene.Build wires an ER_GameManager with its settings, a platform prefab, an inactive
 * player, an animated model, two cameras and the UI objects. Main then advances Host one frame at
 * a time, and the order matters. The first frame runs Start, then PlayButton is called, and the
 * wait outlasts the ready clip. Land then uses the section the manager keeps in tmpPlatform. Each
 * command-line key is down for one frame and followed by a second of play, and the final state is
 * printed after that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

// The host's part: builds the endless runner's scene, starts a run, presses the keys given on the
// command line one a second and prints what the scripts show.
public static class Program
{
    public static void Main(string[] keys)
    {
        ER_GameManager manager = RunnerScene.Build();
        // This first frame runs Start on the behaviours that are already active; the player is
        // inactive, so it is skipped.
        Host.Step();
        manager.PlayButton();
        // With readyDuration 2 this runs 3 s, which Host.Run rounds to 3 × 60 = 180 frames of 1/60
        // s. That is a second longer than the 2 s ReadyThenStart waits before calling StartGame.
        Host.Run(manager.playerAnimation.readyDuration + 1);
        RunnerScene.Land(manager);
        foreach (string key in keys)
        {
            // KeyDown puts the key in both the pressed and the held sets. The Step below moves
            // pressed into the down set, so GetKeyDown sees the key in that one frame only, and
            // EndFrame clears it again.
            Host.KeyDown(key);
            Host.Step();
            // The key is released before the second of play, so it no longer counts as held during
            // it; an empty key list leaves only the final second below.
            Host.KeyUp(key);
            Host.Run(1);
        }
        Host.Run(1);

        ER_GameManager.SceneReference scene = manager.sceneReference;
        // The Animation sits on the model object, the same one that holds ER_AnimationController,
        // so it is reached through that component.
        Animation animation = scene.animationController.GetComponent<Animation>();
        System.Console.WriteLine("score: " + scene.scoreText.text + ", coins: " + scene.coinsText.text + ", best: " + scene.highScoreText.text);
        System.Console.WriteLine("player x: " + scene.player.position.x);
        // The stub Animation remembers a single playing name, so at most one entry matches; with
        // none, FirstOrDefault gives null and the line ends after "clip: ".
        System.Console.WriteLine("clip: " + RunnerScene.ClipNames.FirstOrDefault(animation.IsPlaying));
        // Build gives a Renderer to no object but the Platform Section, so this is a count of
        // sections.
        System.Console.WriteLine("sections: " + Object.FindObjectsOfType(typeof(Renderer)).Length);
        // Build makes no AudioSource, so every name listed is a source the scripts created during
        // the run.
        System.Console.WriteLine("sounds: " + string.Join(", ", Object.FindObjectsOfType(typeof(AudioSource)).Select(s => s.name)));
    }
}

public static class RunnerScene
{
    /// <summary>
    /// Same strings as the clip names set in PlayerAnimation. Each is added to the model's
    /// Animation, and the stub Animation ignores a CrossFade to a name it was never given.
    /// </summary>
    public static readonly string[] ClipNames = { "run", "jump", "slide", "shoot", "die", "ready", "idle" };

    // The runner's scene, wired as the scene file would wire it; the player stays inactive until the run.
    public static ER_GameManager Build()
    {
        Shader standard = Shader.Find("Standard"), bend = Shader.Find("Screen Bend");
        ER_GameManager manager = new GameObject("Level Manager").AddComponent<ER_GameManager>();
        manager.enableScreenBend = ER_GameManager.Switch.On;
        manager.randomizeBend = ER_GameManager.Switch.Off;
        manager.screenBendX = 0.01f;
        manager.standardShader = standard;
        manager.screenBendShader = bend;
        manager.controllerType = ER_GameManager.ControllerType.Standard;
        manager.playerController = new ER_GameManager.PlayerController
        {
            movementSpeed = 10, jumpSpeed = 12, gravity = -30, projectileSpeed = 1000, invincibleDuration = 5,
            invincibleColor = new Color(1, 0.8f, 0), normalColor = new Color(1, 1, 1)
        };
        manager.playerAnimation = new ER_GameManager.PlayerAnimation
        {
            runName = "run", jumpName = "jump", slideName = "slide", shootName = "shoot", dieName = "die", readyName = "ready", idleName = "idle",
            runAnimSpeed = 1, jumpAnimSpeed = 1, slideAnimSpeed = 1, shootAnimSpeed = 1, dieAnimSpeed = 1, readyAnimSpeed = 1, idleAnimSpeed = 1,
            slideDuration = 1, slidingColliderHeight = 1.5f, shootDuration = 0.5f, projectileSpawnDelay = 0.2f, readyDuration = 2
        };
        // Each length is given in seconds through Clip: the level music lasts 60 s, and every
        // other sound lasts at most 1 s.
        manager.audioClips = new ER_GameManager.AudioClips
        {
            levelMusic = Clip("Level Music", 60), pickupSound = Clip("Pickup", 0.5f), deathSound = Clip("Death", 1),
            jumpSound = Clip("Jump", 0.5f), shootSound = Clip("Shoot", 0.5f), playerCollision = Clip("Collision", 0.5f)
        };
        manager.menuSettings = new ER_GameManager.MenuSettings { pauseOnESC = true, qualityTextPrefix = "Quality: " };

        GameObject section = new GameObject("Platform Section");
        section.AddComponent<Renderer>().material = new Material(standard);
        // Child tags each object with its own name. The floor's box is 9 wide, 1 high and 100 long
        // around the section's position, while the trigger keeps the default 1 × 1 × 1 box.
        Child("Platform Floor", section, "Platform Floor").AddComponent<BoxCollider>().size = new Vector3(9, 1, 100);
        Child("Platform Trigger", section, "Platform Trigger").AddComponent<BoxCollider>();
        // Prefab walks the section's tree, so the two children must be parented first to be marked
        // along with it. None of the three appears in scene searches until instantiated.
        Host.Prefab(section);
        manager.platforms = new[] { section };

        var scene = manager.sceneReference = new ER_GameManager.SceneReference();
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<CapsuleCollider>().height = 3;
        player.AddComponent<Rigidbody>();
        scene.playerController = player.AddComponent<ER_PlayerController>();
        scene.playerController.levelManager = manager;
        scene.player = player.transform;
        Child("Player Model Follow Target", player, "Untagged");
        Child("Run Target", player, "Untagged");
        Child("Slide Target", player, "Untagged").transform.localPosition = new Vector3(0, -1, 0);
        scene.projectileSpawnPoint = Child("Projectile Spawn Point", player, "Untagged").transform;
        scene.projectileSpawnPoint.localPosition = new Vector3(0, 1, 1);
        // Deactivated after its children are attached, so the whole player tree is left out of the
        // frames. ER_PlayerController's Start waits until the player is activated.
        player.SetActive(false);
        scene.playerMaterial = new Material(standard);

        GameObject model = new GameObject("Player Model");
        Animation animation = model.AddComponent<Animation>();
        // An empty clip per name gives the Animation a state for each name, which is all that Play
        // checks before switching.
        foreach (string clip in ClipNames) animation.AddClip(new AnimationClip(), clip);
        // The controller calls GetComponent<Animation>() on its own object, so it must share the
        // model with the Animation.
        scene.animationController = model.AddComponent<ER_AnimationController>();
        scene.animationController.levelManager = manager;

        scene.projectilePrefab = Projectile("Projectile");
        scene.bendProjectilePrefab = Projectile("Bend Projectile");
        scene.platformContainer = new GameObject("Platforms");
        scene.soundContainer = new GameObject("Sounds");
        scene.menuCamera = new GameObject("Menu Camera", typeof(Camera));
        scene.levelCamera = new GameObject("Level Camera", typeof(Camera));
        // The camera controller takes its offset when the inactive camera first runs Start, using
        // the positions at that time. With the player still at (0, 1, 0), that offset is (0, 5,
        // -8) − (0, 1, 0) = (0, 4, -8).
        scene.levelCamera.transform.position = new Vector3(0, 5, -8);
        scene.levelCamera.AddComponent<ER_CameraController>().target = player.transform;
        scene.levelCamera.SetActive(false);

        // Only the Play Button, the toggles and the texts start active; the other buttons and
        // windows start hidden.
        scene.playButton = new GameObject("Play Button", typeof(Button));
        scene.retryButton = Hidden("Retry Button");
        scene.pauseButton = Hidden("Pause Button");
        scene.shootButton = Hidden("Shoot Button");
        scene.pauseWindow = Hidden("Pause Window");
        scene.settingsWindow = Hidden("Settings Window");
        scene.gameplayWindow = Hidden("Gameplay Window");
        scene.UIButtonControllerWindow = Hidden("UI Button Controller Window");
        scene.audioToggle = new GameObject("Audio Toggle").AddComponent<Toggle>();
        scene.UIButtonControllerToggle = new GameObject("UI Button Controller Toggle").AddComponent<Toggle>();
        scene.qualityText = new GameObject("Quality Text").AddComponent<Text>();
        scene.coinsText = new GameObject("Coins Text").AddComponent<Text>();
        scene.scoreText = new GameObject("Score Text").AddComponent<Text>();
        scene.highScoreText = new GameObject("High Score Text").AddComponent<Text>();
        return manager;
    }

    // The contact that physics makes once the player stands on the newest section's floor.
    public static void Land(ER_GameManager manager)
    {
        // Platform Floor was attached before Platform Trigger, so it is the first of the section's
        // children with a BoxCollider. tmpPlatform must already be set by the manager.
        Collider floor = manager.sceneReference.tmpPlatform.GetComponentInChildren<BoxCollider>();
        manager.sceneReference.player.SendMessage("OnCollisionEnter", new Collision(floor));
    }

    static GameObject Child(string name, GameObject parent, string tag)
    {
        GameObject child = new GameObject(name);
        child.tag = tag;
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Hidden(string name)
    {
        GameObject window = new GameObject(name);
        window.SetActive(false);
        return window;
    }

    static Rigidbody Projectile(string name)
    {
        Rigidbody projectile = new GameObject(name).AddComponent<Rigidbody>();
        Host.Prefab(projectile.gameObject);
        return projectile;
    }

    /// <summary>
    /// Mono, 44100 Hz and (int)(seconds × 44100) samples, so the stub clip's length comes back in
    /// seconds, e.g. 0.5 → 22050 samples → 0.5 s.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
