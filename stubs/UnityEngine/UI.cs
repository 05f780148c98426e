// Stand-in for Unity's UI, event and scene-management namespaces: buttons with their click
// listeners, images, texts, sliders and the EventTrigger a click also fires. State only.
using System.Collections.Generic;
using UnityEngine.Events;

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
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue = 1;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>A click on its object also runs its entries' callbacks while it is enabled.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public UnityEvent callback = new UnityEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }
}

namespace UnityEngine.SceneManagement { }
