// A plain stand-in for the Unity engine's UI part, not the engine: a slider's value and a text.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;

        public float minValue = 0, maxValue = 1;

        // Kept within minValue..maxValue.
        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}
