// A plain stand-in for the Unity engine: the UI components and the event system. There is no UI
// ray-cast here, so no pointer is ever over a UI element.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float sliderValue;
        public float minValue = 0f, maxValue = 1f;
        public float value { get => sliderValue; set => sliderValue = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        void Awake() => current = this;
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}
