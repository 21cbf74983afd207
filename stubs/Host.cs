// Stand-in for the Unity engine: Host does the player's part, running the frames and the input.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public int frame;
            public double until;
            public bool endOfFrame, dead;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> pending = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(System.Type, string), MethodInfo[]> methods = new Dictionary<(System.Type, string), MethodInfo[]>();
        static int frame;
        internal static double clock;

        public static string OpenedURL;
        public static bool QuitRequested;

        // One frame: Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, audio, Destroys.
        public static void Step(float seconds = 1f / 60f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Input.BeginFrame();
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator e) b.StartCoroutine(e);
            }
            // FixedUpdate runs exactly once a frame, even while Time.timeScale is 0. Unity runs it
            // zero or more times a frame on a fixed timestep, and not at all while time is
            // stopped.
            Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.Where(r => !r.endOfFrame && r.frame < frame && clock >= r.until).ToArray()) Advance(r);
            Each("LateUpdate");
            // OnGUI is called once a frame; Unity calls it several times a frame, once for each
            // GUI event such as layout and repaint.
            Each("OnGUI");
            foreach (var r in routines.Where(r => r.endOfFrame).ToArray()) Advance(r);
            foreach (var s in SceneComponents().OfType<AudioSource>()) s.Tick(seconds);
            foreach (var o in pending.ToArray())
            {
                if (o is GameObject g) g.Kill();
                else if (o is Component c && !(o is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; Stop(c); }
            }
            pending.Clear();
            Input.EndFrame();
        }

        // Steps of 1/60 s, counted in frames.
        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds * 60); i > 0; i--) Step();
        }

        public static void Reset()
        {
            scene.Clear(); pending.Clear(); routines.Clear();
            frame = 0; clock = 0;
            Time.deltaTime = 0; Time.timeScale = 1;
            Input.Release();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            QualitySettings.SetQualityLevel(0);
            Screen.SetResolution(1920, 1080, true);
            AudioListener.pause = false;
            Application.loadedLevel = 0; Application.loadedLevelName = "";
            OpenedURL = null; QuitRequested = false;
        }

        // Turns a GameObject built in code into an asset that only Instantiate brings into the scene.
        public static void Prefab(GameObject go)
        {
            foreach (var g in go.Tree()) g.prefab = true;
        }

        public static void KeyDown(string name) { Input.pressed.Add(name); Input.held.Add(name); }
        public static void KeyUp(string name) => Input.held.Remove(name);
        public static void MouseDown(float x, float y) { MouseMove(x, y); Input.mouseHeld = Input.mousePressed = true; }
        public static void MouseMove(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void MouseUp() { Input.mouseHeld = false; Input.mouseReleased = true; }
        public static void Touch(TouchPhase phase, float x, float y) => Input.pendingTouches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

        internal static IEnumerable<GameObject> SceneObjects() => scene.Where(g => !g.prefab && g.activeInHierarchy).ToArray();
        internal static IEnumerable<Component> SceneComponents() => SceneObjects().SelectMany(g => g.components).ToArray();
        static IEnumerable<MonoBehaviour> Live() => SceneComponents().OfType<MonoBehaviour>().Where(b => b.live);

        static void Each(string message)
        {
            foreach (var b in Live().Where(b => b.started)) if (b.live && !b.destroyed) b.Call(message);
        }

        internal static void Advance(Routine r)
        {
            routines.Remove(r);
            if (!r.owner.gameObject.activeInHierarchy || !r.it.MoveNext() || r.dead) return;
            r.frame = frame;
            r.endOfFrame = r.it.Current is WaitForEndOfFrame;
            r.until = clock + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void Stop(Component owner)
        {
            foreach (var r in routines.Where(r => r.owner == owner).ToArray()) { r.dead = true; routines.Remove(r); }
        }

        // The methods of that name, any access, most derived first, overrides once.
        internal static MethodInfo[] Methods(System.Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !list.Any(k => k.GetBaseDefinition() == m.GetBaseDefinition())));
            return methods[(type, name)] = list.ToArray();
        }

        internal static object Invoke(MethodInfo m, object target, object[] args) =>
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
