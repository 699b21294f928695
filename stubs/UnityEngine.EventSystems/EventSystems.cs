// Stand-in for Unity's UnityEngine.EventSystems: EventTrigger entries that the host's pointer
// presses invoke (Host.Pointer).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class BaseEventData { }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers { get; set; } = new List<Entry>();

        /// <summary>
        /// Unity has no Fire; its EventTrigger runs entries from its own pointer handler methods.
        /// </summary>
        internal void Fire(EventTriggerType type)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(new BaseEventData());
        }
    }
}
