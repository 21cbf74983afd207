// Stand-in for the Unity engine: the UI and EventSystems components, with nothing drawn.

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
        public int fontSize { get; set; }
    }

    public class Image : Graphic { }
    public class Button : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    // value stays within minValue and maxValue.
    public class Slider : Behaviour
    {
        float min, max = 1, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Mathf.Clamp(value, min, max); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    // Placeholder: MenuSceneLoader imports this namespace and uses nothing from it.
    internal class Placeholder { }
}

namespace Boo.Lang.Runtime
{
    // Placeholder for the UnityScript runtime that the UnityScript-born files import.
    internal class Placeholder { }
}

namespace UnityScript.Lang
{
    // Placeholder for the UnityScript runtime that the UnityScript-born files import.
    internal class Placeholder { }
}
