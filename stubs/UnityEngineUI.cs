// Stand-in for Unity's UI package (UnityEngine.UI) and its events (UnityEngine.Events): only the members
// the game's scripts call. A copy made by Instantiate starts with no runtime listeners, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> ascoltatori = new List<UnityAction>();
        public void AddListener(UnityAction azione) { ascoltatori.Add(azione); }
        public void Invoke() { foreach (UnityAction a in ascoltatori.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f);
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        internal override Component Copia() { Button b = (Button)base.Copia(); b.onClick = new ButtonClickedEvent(); return b; }
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1;
        private float valore;
        // Kept within its range, as the engine's slider does.
        public float value { get { return valore; } set { valore = Math.Max(minValue, Math.Min(maxValue, value)); } }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
