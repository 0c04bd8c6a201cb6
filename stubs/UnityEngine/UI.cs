// Stand-in for the game engine's UI (UnityEngine.UI, UnityEngine.Events): state only, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        /// <summary>
        /// Nothing in this stub raises onClick, so listeners run only when code calls Invoke; Unity
        /// raises it when the button is clicked.
        /// </summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
