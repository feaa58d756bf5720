// Stand-in for the Unity engine's UI: a text that only holds its string, and a slider that tells its
// listeners when its value changes. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Slider : Component
    {
        float current;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }

        public class SliderEvent
        {
            Action<float> listeners;
            public void AddListener(Action<float> call) => listeners += call;
            internal void Invoke(float value) => listeners?.Invoke(value);
        }
    }
}
