// Stand-in for the Unity engine: the UI components the scripts use (UnityEngine.UI and TextMeshPro).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unity clamps a slider's value to its minimum and maximum, but this stub stores any float
        /// as given.
        /// </summary>
        public float value { get; set; }
    }

    public class LayoutElement : Behaviour
    {
        public float preferredHeight { get; set; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
