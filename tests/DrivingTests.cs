/*
 * Runs the driving game's scripts in a scene simulated by Host. Each fact builds objects with the
 * shared helpers Go, Off and Player, sets the scripts' public fields, advances time with Host.Step
 * or Host.Run, and then asserts on active flags, UI texts, PlayerPrefs values, the loaded level
 * and the last opened URL. Trigger scripts get colliders through Enter. AddComponent on an active
 * object runs Awake and OnEnable at once, so fields a script reads there are set on an object from
 * Off, which is then switched on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

// The driving game's scene scripts, the scene tools, the driver's XP and the level and sound
// triggers.
public class DrivingTests : SceneTest
{
    // LoacationCanvas with its PlayerMoney, over a saved balance of 1000.
    static GameObject Canvas()
    {
        // Seeded before the component exists, so any of its messages that reads the balance, Awake
        // included, sees 1000.
        PlayerPrefs.SetInt("Currency", 1000);
        var money = Go("LoacationCanvas").AddComponent<PlayerMoney>();
        money.currencyText = Go("Money").AddComponent<Text>();
        return money.gameObject;
    }

    /// <summary>
    /// Records the Transform delivered to SetTarget, which B16 compares with the marker's own
    /// transform.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public Transform target;
        void SetTarget(Transform t) { target = t; }
    }

    [Fact]
    public void B1_money()
    {
        // Both PlayerMoney objects share the single saved Currency value. 1000 becoming 1500 and
        // then 1000 again means GiveMoney is expected to add 500 and TakeMoney to take 500 back.
        GameObject canvas = Canvas();
        var shop = Go("Shop").AddComponent<PlayerMoney>();
        shop.currencyText = Go("Shop Money").AddComponent<Text>();
        shop.LoacationCanvas = canvas;
        Host.Step();
        Assert.Equal("1000", shop.currencyText.text);
        // The canvas's own text must show 1500 straight after GiveMoney, before any step, while
        // shop's text is checked again only after a Host.Step.
        shop.GiveMoney();
        Assert.Equal(("1500", 1500), (canvas.GetComponent<PlayerMoney>().currencyText.text, PlayerPrefs.GetInt("Currency")));
        shop.TakeMoney();
        Host.Step();
        Assert.Equal(("1000", 1000), (shop.currencyText.text, PlayerPrefs.GetInt("Currency")));
    }

    [Fact]
    public void B2_traffic_fine()
    {
        var offence = Go("Red Light").AddComponent<DrivingOffences>();
        offence.LoacationCanvas = Canvas();
        offence.ShowTrafficFine = Go("Fine", false);
        Host.Step();
        // The first player entry must show the fine panel. After the second entry the saved 1000
        // must read -4000: 5000 gone over two entries, so the balance may go below zero.
        Enter(offence, Player());
        Assert.True(offence.ShowTrafficFine.activeSelf);
        Enter(offence, Player());
        Assert.Equal(-4000, PlayerPrefs.GetInt("Currency"));
        // Within 2 s of running, the panel must be hidden again.
        Host.Run(2);
        Assert.False(offence.ShowTrafficFine.activeSelf);
    }

    [Fact]
    public void B3_speed_camera()
    {
        Text speed = Go("Speed Text").AddComponent<Text>();
        var check = Go("Speed Camera").AddComponent<SpeedCheck>();
        check.LoacationCanvas = Canvas();
        check.flashlight = Go("Flash", false);
        check.ShowSpeedingfine = Go("Fine", false);
        Host.Step();
        // The Bus collider is entered while the speed text is still null, and it must show neither
        // flash nor fine.
        Enter(check, Go("Bus").AddComponent<BoxCollider>());
        // Only this text differs between the two player entries. At 20, neither flash nor fine
        // appears. At 31, both appear and 2500 is taken, turning 1000 into -1500.
        speed.text = "20";
        Enter(check, Player());
        Assert.False(check.flashlight.activeSelf || check.ShowSpeedingfine.activeSelf);
        speed.text = "31";
        Enter(check, Player());
        Assert.True(check.flashlight.activeSelf && check.ShowSpeedingfine.activeSelf);
        Assert.Equal(-1500, PlayerPrefs.GetInt("Currency"));
        // The flash must still be on at 2.9 s, and both must be off by 3.1 s, so the hide falls
        // between the two.
        Host.Run(2.9f);
        Assert.True(check.flashlight.activeSelf);
        Host.Run(0.2f);
        Assert.False(check.flashlight.activeSelf || check.ShowSpeedingfine.activeSelf);
    }

    [Fact]
    public void B4_indicators()
    {
        var car = Go("Car").AddComponent<CarIndicators>();
        car.m_lightsBlinkerLeft = Go("Left Lamp", false);
        car.m_lightsBlinkerRight = Go("Right Lamp", false);
        car.blinkersound = Go("Blinker Sound", false);
        car.ALL = Go("Left Arrow", false);
        car.ARR = Go("Right Arrow", false);
        // These buttons are never assigned to car, yet their enabled flags must follow its
        // blinking, so only their names tie them to it.
        Button right = Go("Rightblinker").AddComponent<Button>(), left = Go("Lefttblinker").AddComponent<Button>();
        car.ActiveLeftblink();
        Assert.True(car.m_lightsBlinkerLeft.activeSelf && car.ALL.activeSelf && car.blinkersound.activeSelf && !right.enabled);
        // After 0.4 s the left lamp and arrow must already be off. The sound and the disabled
        // right button outlast 3.4 s and end before 3.6 s.
        Host.Run(0.4f);
        Assert.False(car.m_lightsBlinkerLeft.activeSelf || car.ALL.activeSelf);
        Host.Run(3);
        Assert.True(car.blinkersound.activeSelf && !right.enabled);
        Host.Run(0.2f);
        Assert.True(!car.blinkersound.activeSelf && right.enabled);
        // The right sequence must be over within 2.9 s, sooner than the left one, which was still
        // running at 3.4 s.
        car.ActiveRightblink();
        Assert.True(car.m_lightsBlinkerRight.activeSelf && car.ARR.activeSelf && !left.enabled);
        Host.Run(2.9f);
        Assert.True(!car.blinkersound.activeSelf && left.enabled && !car.ARR.activeSelf);
    }

    [Fact]
    public void B5_headlights()
    {
        var lights = Go("Car").AddComponent<switchlights>();
        lights.lights = Go("Lights", false);
        lights.lightson = Go("On Button");
        lights.lightsoff = Go("Off Button", false);
        // The two calls must swap which button is shown, together with the lights themselves.
        lights.ActiveLights();
        Assert.True(lights.lights.activeSelf && lights.lightsoff.activeSelf && !lights.lightson.activeSelf);
        lights.DeActiveLights();
        Assert.True(!lights.lights.activeSelf && !lights.lightsoff.activeSelf && lights.lightson.activeSelf);
    }

    [Fact]
    public void B6_camera_switch()
    {
        // The object starts inactive, so objects and text are set before activation runs Awake and
        // OnEnable. Activating must then show the first camera's name at once.
        var cameras = Off<CameraSwitch>();
        cameras.objects = new[] { Go("Chase"), Go("Cockpit", false), Go("Top", false) };
        cameras.text = Go("Label").AddComponent<Text>();
        cameras.gameObject.SetActive(true);
        Assert.Equal("Chase", cameras.text.text);
        // i % 3 walks 1, 2, 0, that is Cockpit, Top and then back to Chase. After each NextCamera
        // exactly one camera object is active: the one named on the label.
        for (int i = 1; i <= 3; i++)
        {
            cameras.NextCamera();
            Assert.Equal(cameras.objects[i % 3].name, cameras.text.text);
            Assert.Single(cameras.objects, o => o.activeSelf);
            Assert.True(cameras.objects[i % 3].activeSelf);
        }
    }

    [Fact]
    public void B7_zone_labels()
    {
        var downtown = Go("Downtown").AddComponent<Downtown1>();
        downtown.Downtown = Go("Downtown Label", false);
        var hill = Go("Green Hill").AddComponent<GreenHill1>();
        hill.GreenHill = Go("Green Hill Label", false);
        var heights = Go("City Heights").AddComponent<locationsUi>();
        heights.CityHieghts = Go("City Heights Label", false);
        // Each player entry shows its own label, and the Bus entry at the heights comes after them
        // all.
        Enter(downtown, Player());
        Enter(hill, Player());
        Enter(heights, Player());
        Enter(heights, Go("Bus").AddComponent<BoxCollider>());
        Assert.True(downtown.Downtown.activeSelf && hill.GreenHill.activeSelf && heights.CityHieghts.activeSelf);
        // All three labels must stay shown at 4.9 s and be hidden by 5.1 s.
        Host.Run(4.9f);
        Assert.True(downtown.Downtown.activeSelf);
        Host.Run(0.2f);
        Assert.False(downtown.Downtown.activeSelf || hill.GreenHill.activeSelf || heights.CityHieghts.activeSelf);
    }

    [Fact]
    public void B8_minimap_zone()
    {
        // The third argument of Go is the tag. The Step lets the zone run its start-up before any
        // entry.
        var minimap = Go("Minimap", true, "Minimap").AddComponent<uGUIMinimap>();
        minimap.headerAreaText = Go("Header").AddComponent<Text>();
        var zone = Go("Harbour Zone").AddComponent<ZoneChanger>();
        zone.zoneName = "Harbour";
        Host.Step();
        // The Bus entry must leave the header null. Only the player's entry sets it to the zone
        // name.
        Enter(zone, Go("Bus").AddComponent<BoxCollider>());
        Assert.Null(minimap.headerAreaText.text);
        Enter(zone, Player());
        Assert.Equal("Harbour", minimap.headerAreaText.text);
    }

    [Fact]
    public void B9_minimap_element()
    {
        // With this camera tagged MinimapCamera at orthographicSize 50, one step must leave the
        // icon's localScale at (10, 5, 10).
        Go("Minimap Camera", true, "MinimapCamera").AddComponent<Camera>().orthographicSize = 50;
        var element = Go("Icon").AddComponent<MinimapElement>();
        Host.Step();
        Assert.Equal(new Vector3(10, 5, 10), element.transform.localScale);
    }

    [Fact]
    public void B10_city_lights()
    {
        GameObject citylights = Go("Citylights");
        // The time-event component starts disabled and the lights start inactive, so every later
        // change comes from the scripts.
        var timeEvent = citylights.AddComponent<UniStormTimeEventExample_Mobile>();
        timeEvent.enabled = false;
        citylights.SetActive(false);
        var city = Go("City").AddComponent<EnableCitylights>();
        city.Citylights = citylights;
        city.MinimapStone = Go("Minimap Stone", false);
        city.Zones = Go("Zones", false);
        Go("Clock").AddComponent<enablecitytime>();
        // From the start: at 1.9 s the lights and stone are still off. By 2.1 s both are on while
        // the zones are still off. By 4.1 s the zones are on and the time event is still disabled.
        // By 5.1 s it is enabled.
        Host.Run(1.9f);
        Assert.False(citylights.activeSelf || city.MinimapStone.activeSelf);
        Host.Run(0.2f);
        Assert.True(citylights.activeSelf && city.MinimapStone.activeSelf && !city.Zones.activeSelf);
        Host.Run(2);
        Assert.True(city.Zones.activeSelf && !timeEvent.enabled);
        Host.Run(1);
        Assert.True(timeEvent.enabled);
    }

    [Fact]
    public void B11_clock()
    {
        string[] keys = { "minuteCounter", "hourCounter", "dayCounter", "monthCounter", "yearCounter" };
        // The counters are seeded minute 5, hour 6, day 7, month 8 and year 9, one distinct value
        // each, so a text read from the wrong key fails the tuple comparison.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(keys[i], i + 5);
        var clock = Go("Clock").AddComponent<GetTimeDateStrings>();
        clock.minuteCounterText = Go("m").AddComponent<Text>();
        clock.hourCounterText = Go("h").AddComponent<Text>();
        clock.dayCounterText = Go("d").AddComponent<Text>();
        clock.monthCounterText = Go("M").AddComponent<Text>();
        clock.yearCounterText = Go("y").AddComponent<Text>();
        Host.Step();
        Assert.Equal(("5", "6", "7", "8", "9"), (clock.minuteCounterText.text, clock.hourCounterText.text, clock.dayCounterText.text, clock.monthCounterText.text, clock.yearCounterText.text));
    }

    [Fact]
    public void B12_light_pulse()
    {
        Light light = Go("Street Light").AddComponent<Light>();
        var pulse = light.gameObject.AddComponent<LightAdjuster>();
        pulse.lowIntensity = 0;
        pulse.highIntensity = 2;
        pulse.resetTime = 1;
        // With low 0, high 2 and resetTime 1, the intensity must lie in 0.3 to 0.5 at 0.95 s and
        // in 1.2 to 1.5 at 1.95 s, then be lower again at 2.95 s.
        Host.Run(0.95f);
        float low = light.intensity;
        Assert.InRange(low, 0.3f, 0.5f);
        Host.Run(1);
        float high = light.intensity;
        Assert.InRange(high, 1.2f, 1.5f);
        Host.Run(1);
        Assert.True(light.intensity < high);
    }

    [Fact]
    public void B13_moving_platform()
    {
        var platform = Go("Platform").AddComponent<HoldCharacter>();
        Collider player = Player();
        // The platform stays at the origin with no rotation, so once parented the player's local
        // position is (1,1,1). Moving the platform to (5,0,0) then gives world (5+1, 0+1, 0+1) =
        // (6,1,1).
        player.transform.position = new Vector3(1, 1, 1);
        Enter(platform, player);
        Assert.Equal(platform.transform, player.transform.parent);
        platform.transform.position = new Vector3(5, 0, 0);
        Assert.Equal(new Vector3(6, 1, 1), player.transform.position);
        // Leaving must unparent the player without moving it. The parent setter keeps the world
        // position, so it stays at (6,1,1).
        platform.SendMessage("OnTriggerExit", player);
        Assert.Null(player.transform.parent);
        Assert.Equal(new Vector3(6, 1, 1), player.transform.position);
        // The 2D messages are checked the same way, with a Collider2D on an object tagged Player.
        Collider2D body = Go("Player", true, "Player").AddComponent<Collider2D>();
        platform.SendMessage("OnTriggerEnter2D", body);
        Assert.Equal(platform.transform, body.transform.parent);
        platform.SendMessage("OnTriggerExit2D", body);
        Assert.Null(body.transform.parent);
    }

    [Fact]
    public void B14_detach()
    {
        var detach = Go("Bus").AddComponent<DetachButtons>();
        GameObject[] parts = { detach.Cameras = Go("Cameras"), detach.UniStorm = Go("UniStorm"), detach.CarButtons = Go("Car Buttons"), detach.UIcam = Go("UI Camera") };
        // All four parts become children of the bus, and one step must leave each of them at the
        // scene root.
        foreach (GameObject part in parts) part.transform.parent = detach.transform;
        Host.Step();
        Assert.All(parts, part => Assert.Null(part.transform.parent));
    }

    [Fact]
    public void B15_menus()
    {
        var menu = Go("Menu").AddComponent<SSSLEVELSELECT>();
        menu.ActiveFreeDrive();
        Assert.Equal("Demo-DaikonBus", Application.loadedLevelName);
        menu.ActiveTrafficDrive();
        Assert.Equal("NewTraffic", Application.loadedLevelName);
        menu.ActiveChallengeMode();
        Assert.Equal("GridExampleScene", Application.loadedLevelName);
        var rate = menu.gameObject.AddComponent<RateGames>();
        var urls = new System.Collections.Generic.HashSet<string>();
        // Each of the eight link actions must open a store link. The set of opened URLs must reach
        // eight, so no two actions share an address.
        foreach (System.Action open in new System.Action[] { menu.ActiveRateGame, menu.Activebus, menu.Activeplane, menu.Activebird, menu.Activecars, menu.Activerun, rate.ActiveRateGame1, rate.ActiveRateGame2 })
        {
            open();
            Assert.StartsWith("https://store.example/apps/", Host.OpenedURL);
            urls.Add(Host.OpenedURL);
        }
        Assert.Equal(8, urls.Count);
        menu.ActiveQuitGame();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void B16_scene_tools()
    {
        GameObject menuUI = Go("Menu UI");
        // Marked as a prefab, the menu UI keeps its own name. The single Transform named Menu
        // UI(Clone) is therefore the copy made when the loader is activated, since a Transform's
        // name is its object's name.
        Host.Prefab(menuUI);
        var menuLoader = Off<MenuSceneLoader>();
        menuLoader.menuUI = menuUI;
        menuLoader.gameObject.SetActive(true);
        Assert.Single(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Menu UI(Clone)");

        GameObject loader = Go("Loader");
        // Pause Menu hangs under the loader and is then looked up by name.
        Go("Pause Menu").transform.parent = loader.transform;
        GameObject pause = GameObject.Find("Pause Menu");
        pause.AddComponent<PauseMenu>();
        var scenes = loader.AddComponent<SceneAndURLLoader>();
        // timeScale is set to zero first, so the expected 1 after SceneLoad shows that it was
        // restored.
        Time.timeScale = 0;
        scenes.SceneLoad("Garage");
        Assert.Equal((false, 1f, "Garage"), (pause.activeSelf, Time.timeScale, Application.loadedLevelName));
        scenes.LoadURL("https://store.example/apps/");
        Assert.Equal("https://store.example/apps/", Host.OpenedURL);
        // The reset click must log a load of Garage, the level loaded just above.
        Assert.Contains("LoadLevel Garage", Log(() => Go("Reset").AddComponent<LevelReset>().OnPointerClick(new PointerEventData(null))));

        GameObject eventSystem = Go("EventSystem");
        eventSystem.AddComponent<EventSystem>();
        Host.Prefab(eventSystem);
        // The first checker must leave an EventSystem findable after one step. Assert.Single after
        // the second checker holds only if the prefab's own EventSystem is not counted and the
        // second checker adds no further copy.
        Go("Checker").AddComponent<EventSystemChecker>().eventSystem = eventSystem;
        Host.Step();
        Assert.NotNull(Object.FindObjectOfType<EventSystem>());
        Go("Checker").AddComponent<EventSystemChecker>().eventSystem = eventSystem;
        Host.Step();
        Assert.Single(Object.FindObjectsOfType(typeof(EventSystem)));

        GameObject camera = Go("Main Camera", true, "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 10, 0);
        // Euler(90, 0, 0) turns forward from (0,0,1) to (0,-1,0), so the camera at (0,10,0) looks
        // straight down at the ground box.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Go("Ground").AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var marker = Go("Marker").AddComponent<PlaceTargetWithMouse>();
        var receiver = Go("Walker").AddComponent<Receiver>();
        marker.setTargetOn = receiver.gameObject;
        Host.MouseDown(960, 540);
        Click();
        // The click must place the marker at (0,2,0) within 0.001 and send the marker's transform
        // to the receiver.
        Assert.True((marker.transform.position - new Vector3(0, 2, 0)).magnitude < 0.001f);
        Assert.Equal(marker.transform, receiver.target);
    }

    [Fact]
    public void P1_driver_xp()
    {
        var tracker = Go("Bus").AddComponent<DriverXPTracker>();
        // Two colliders tagged Coin and a cone given no tag are entered. After the step the text
        // must read DriverXP: 150.
        Collider first = Go("Coin", true, "Coin").AddComponent<BoxCollider>(), second = Go("Coin", true, "Coin").AddComponent<BoxCollider>();
        Collider cone = Go("Cone").AddComponent<BoxCollider>();
        Enter(tracker, first);
        Enter(tracker, second);
        Enter(tracker, cone);
        Host.Step();
        Assert.Equal("DriverXP: 150", tracker.DriverXPText);
        // A destroyed coin equals null under the engine's ==, so both coins must be gone while the
        // cone is kept. The Step is what lets the end-of-frame Destroy take effect.
        Assert.True(first == null && second == null && cone != null);
    }

    [Fact]
    public void P2_level_triggers()
    {
        Enter(Go("Exit").AddComponent<leveltrigger>(), Player());
        Assert.Equal(3, Application.loadedLevel);
        // Loading level 0 between the two triggers makes the second check for level 3 depend only
        // on leveltrigger1.
        Application.LoadLevel(0);
        Enter(Go("Exit").AddComponent<leveltrigger1>(), Player());
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void P3_sound_trigger()
    {
        GameObject sound = Go("Horn");
        sound.AddComponent<AudioSource>();
        Host.Prefab(sound);
        var trigger = Go("Horn Trigger").AddComponent<soundtrigger>();
        trigger.SoundFile = sound;
        trigger.transform.position = new Vector3(1, 2, 3);
        trigger.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The horn prefab is copied once per player entry. Both clones must sit at the trigger's
        // (1,2,3) with a yaw of 90 degrees, within 0.01.
        Enter(trigger, Player());
        Enter(trigger, Player());
        Object[] copies = System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Horn(Clone)");
        Assert.Equal(2, copies.Length);
        Assert.All(copies, t => Assert.Equal(new Vector3(1, 2, 3), ((Transform)t).position));
        Assert.All(copies, t => Assert.Equal(90, ((Transform)t).eulerAngles.y, 0.01));
    }
}
