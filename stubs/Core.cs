// Stand-in for the Unity engine: time, input, screen, application, saved settings, immediate GUI.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum KeyCode { Escape }

    public class ExecuteInEditMode : System.Attribute { }
    public class HideInInspector : System.Attribute { }
    public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : System.Attribute { public TooltipAttribute(string tooltip) { } }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.clock;
        public static float timeScale { get; set; } = 1;
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), down = new HashSet<string>();
        internal static bool mouseHeld, mousePressed, mouseReleased, mouseDown, mouseUp;
        internal static List<Touch> pendingTouches = new List<Touch>();
        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
        /// <summary>
        /// Only button 0 is ever reported; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void BeginFrame()
        {
            down = pressed; pressed = new HashSet<string>();
            mouseDown = mousePressed; mouseUp = mouseReleased; mousePressed = mouseReleased = false;
            touches = pendingTouches.ToArray(); pendingTouches.Clear();
        }

        internal static void EndFrame()
        {
            down.Clear(); mouseDown = mouseUp = false; touches = new Touch[0];
        }

        internal static void Release()
        {
            held.Clear(); pressed.Clear(); pendingTouches.Clear(); EndFrame();
            mouseHeld = mousePressed = mouseReleased = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// Width and height change at once and fullscreen is ignored; Unity switches resolution
        /// when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// Only records the name and logs it, so nothing is loaded or destroyed; Unity replaces the
        /// scene.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel " + name); }
        public static void LoadLevel(int index) { loadedLevel = index; Debug.Log("LoadLevel " + index); }
        public static void LoadLevelAsync(string name) => LoadLevel(name);
        /// <summary>
        /// Records the link and logs it instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Host.OpenedURL = url; Debug.Log("OpenURL " + url); }
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Quit"); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this process only; Unity's PlayerPrefs are written to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class QualitySettings
    {
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, names.Length - 1);
        public static void IncreaseLevel() => SetQualityLevel(level + 1);
        public static void DecreaseLevel() => SetQualityLevel(level - 1);
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle button { get; set; } = new GUIStyle();
    }

    // Draws nothing; a button is pressed when mouse button 0 goes down inside its rect (y from the top).
    public static class GUI
    {
        public static Color color { get; set; } = new Color(1, 1, 1, 1);
        public static int depth { get; set; }
        public static GUISkin skin { get; set; }

        public static bool Button(Rect position, string text) =>
            Input.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

        public static void Label(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill) { }
    }
}
