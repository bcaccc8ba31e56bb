// A plain stand-in for the Unity engine's UI (not Unity itself): the widgets that the game's
// scripts call keep their values with Unity's rules (a slider clamps) and draw nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        /// <summary>Listeners wired in the editor: none here.</summary>
        public int GetPersistentEventCount() => 0;

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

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
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();

        public void Select() => selected = this;

        /// <summary>The selectable last selected.</summary>
        public static Selectable selected;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        float valueField, min, max = 1f;
        public bool wholeNumbers;

        public float minValue { get => min; set { min = value; this.value = valueField; } }
        public float maxValue { get => max; set { max = value; this.value = valueField; } }

        /// <summary>Clamped to minValue..maxValue, and rounded when wholeNumbers.</summary>
        public float value
        {
            get => valueField;
            set
            {
                float v = Mathf.Clamp(value, min, max);
                valueField = wholeNumbers ? Mathf.Round(v) : v;
            }
        }
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
