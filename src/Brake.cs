using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Botão de freio na tela; o valor estático brake fica em -1 enquanto o botão está apertado e em 0
/// quando solto.
/// </summary>
public class Brake : MonoBehaviour
{
    public static float brake;

    void Start()
    {
        EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = gameObject.AddComponent<EventTrigger>();
        }
        if (trigger.triggers == null)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener(PressEvent);
        trigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerUp;
        entry.callback.AddListener(ReleaseEvent);
        trigger.triggers.Add(entry);
    }

    public void PressEvent(BaseEventData eventData)
    {
        brake = -1.0f;
    }
    public void ReleaseEvent(BaseEventData eventData)
    {
        brake = 0.0f;
    }
}
