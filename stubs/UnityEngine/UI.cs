// Stand-in for the Unity engine's UI, not the engine itself: the state that the scripts set on
// texts, images, the loading slider and the character toggles. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    /// <summary>The value stays in 0..1; onValueChanged is called on each change, for the host to wire.</summary>
    public class Slider : Behaviour
    {
        float current;
        public Action<float> onValueChanged;

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, 0, 1);
                if (v == current) return;
                current = v;
                onValueChanged?.Invoke(v);
            }
        }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.SceneManagement
{
}
