// Stand-in for the Unity engine's UI (UnityEngine.UI: Text, Slider, Dropdown, Image) and
// UnityEngine.Events. Not Unity's code: a plain replacement written from this project's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.RemoveAll(l => l == call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray()) listener(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        float current;
        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>Clamped to the range; a change raises onValueChanged.</summary>
        public float value
        {
            get => current;
            // This stub has no wholeNumbers option, so values are never rounded, unlike Unity's
            // Slider, which rounds them when wholeNumbers is set.
            set
            {
                float clamped = Math.Max(minValue, Math.Min(maxValue, value));
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text) { this.text = text; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        int current;
        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        /// <summary>Picks an option: the caption shows it, then onValueChanged is raised.</summary>
        public int value
        {
            get => current;
            set
            {
                int clamped = Math.Max(0, Math.Min(options.Count - 1, value));
                if (clamped == current) return;
                current = clamped;
                // Only the caption text is updated here. Unity's Dropdown also sets captionImage
                // from the option's image, which this OptionData lacks.
                if (captionText != null) captionText.text = options[current].text;
                onValueChanged.Invoke(current);
            }
        }
    }
}
