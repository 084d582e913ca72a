// Stand-in for the Unity engine's UI and events: only the members that the game's scripts and the
// example that plays the engine's part call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = Color.black;
        public Font font;
        public int fontSize = 14;
    }

    /// <summary>
    /// A click on a button that is not interactable does nothing: the example's clicks check it.
    /// </summary>
    public class Button : Component
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public Events.UnityEvent<int> onValueChanged = new Events.UnityEvent<int>();
        int choix;

        /// <summary>
        /// Setting a new value shows its option in the caption and fires onValueChanged.
        /// </summary>
        public int value
        {
            get => choix;
            set
            {
                if (value != choix)
                {
                    choix = value;
                    RefreshShownValue();
                    onValueChanged.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Also sets the value back to 0, without firing onValueChanged, and blanks the caption.
        /// </summary>
        public void ClearOptions()
        {
            options.Clear();
            choix = 0;
            RefreshShownValue();
        }

        /// <summary>
        /// Options added to the list are not shown until this is called.
        /// </summary>
        public void RefreshShownValue()
        {
            if (captionText != null)
            {
                captionText.text = choix < options.Count ? options[choix].text : "";
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> appels = new List<Action>();

        public void AddListener(Action call)
        {
            appels.Add(call);
        }

        public void Invoke()
        {
            appels.ForEach(appel => appel());
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> appels = new List<Action<T0>>();

        public void AddListener(Action<T0> call)
        {
            appels.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            appels.ForEach(appel => appel(arg0));
        }
    }
}
