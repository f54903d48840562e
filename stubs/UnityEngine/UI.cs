// Stands in for Unity's engine: the UI (graphics, text, images, buttons, dropdowns, pointer
// events) and UnityEvents. Only the members that the game and its host call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Calls its events when the pointer enters or leaves its object.</summary>
    public class EventTrigger : MonoBehaviour
    {
        /// <summary>
        /// Unlike Unity's EventTrigger, which keeps a list of entries fired by the event system,
        /// this one has two fixed events fired from OnMouseEnter and OnMouseExit.
        /// </summary>
        public UnityEvent pointerEnter = new UnityEvent();
        public UnityEvent pointerExit = new UnityEvent();

        private void OnMouseEnter() { pointerEnter.Invoke(); }

        private void OnMouseExit() { pointerExit.Invoke(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }

        private int selected;

        public DropdownEvent onValueChanged { get; } = new DropdownEvent();
        public List<string> options { get; } = new List<string>();

        /// <summary>Setting a new value fires onValueChanged.</summary>
        public int value
        {
            get { return selected; }
            set
            {
                // Any value is stored as is, while Unity clamps it to the range of options.
                if (selected == value) return;
                selected = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
