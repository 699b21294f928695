// Stand-in for Unity's UnityEngine.UI: the widgets keep their state and fire their events as
// Unity's do when their value changes. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>
    /// This Button has no onClick event, unlike Unity's Button.
    /// </summary>
    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool state;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get => state;
            set { if (state == value) return; state = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float current;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public float value
        {
            get => current;
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (current == v) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [SerializeField] int current;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public Text captionText { get; set; }
        public int value
        {
            get => current;
            set
            {
                var v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (current == v) return;
                current = v;
                if (captionText != null && options.Count > 0) captionText.text = options[v].text;
                onValueChanged.Invoke(v);
            }
        }
        public void SetValueWithoutNotify(int input) { current = options.Count == 0 ? 0 : Mathf.Clamp(input, 0, options.Count - 1); RefreshShownValue(); }
        public void AddOptions(List<string> texts) { foreach (var t in texts) options.Add(new OptionData(t)); RefreshShownValue(); }
        public void ClearOptions() { options.Clear(); current = 0; RefreshShownValue(); }
        public void RefreshShownValue() { if (captionText != null) captionText.text = options.Count > 0 ? options[Mathf.Clamp(current, 0, options.Count - 1)].text : ""; }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
        public bool isFocused { get; private set; }
        /// <summary>
        /// isFocused turns true at once here, and nothing in this stub ever sets it back to false;
        /// Unity's field takes focus on a later update and loses it when deselected.
        /// </summary>
        public void ActivateInputField() => isFocused = true;
        public void Select() => isFocused = true;
    }
}
