// Stand-in for UnityEngine.EventSystems: the pointer and drag handler interfaces, the event data
// they receive, and EventTrigger. Headless, the player's text screen calls the handlers.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// The pointer's screen position in pixels.
        /// </summary>
        public Vector2 position { get; set; }

        /// <summary>
        /// The camera of the canvas pressed; none for a screen overlay canvas.
        /// </summary>
        public Camera pressEventCamera { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public enum EventTriggerType
    {
        PointerDown = 2,
        PointerUp = 3
    }

    /// <summary>
    /// Calls the callbacks of its entries whose eventID matches the pointer event received.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerDown;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        private void Raise(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
                if (entry.eventID == id)
                    entry.callback.Invoke(eventData);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            Raise(EventTriggerType.PointerDown, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Raise(EventTriggerType.PointerUp, eventData);
        }
    }
}
