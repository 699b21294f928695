using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Botão de buzina na tela; buzinaTocando fica verdadeiro enquanto o botão está apertado.
/// </summary>
public class Buzina : MonoBehaviour
{
    public static bool buzinaTocando;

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
        buzinaTocando = true;
    }
    public void ReleaseEvent(BaseEventData eventData)
    {
        buzinaTocando = false;
    }
}
