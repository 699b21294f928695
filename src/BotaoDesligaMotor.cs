using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Touch button for stopping the engine; the static flag is read elsewhere.
/// </summary>
public class BotaoDesligaMotor : MonoBehaviour
{
    Graphic botao;
    public static bool botaoDesligaMotorTahApertado = false;

    void Start()
    {
        botao = GetComponent<Image>();
        InitEventsSystem();
    }
    /// <summary>
    /// Adds the down and up listeners to any EventTrigger entries that are already there.
    /// </summary>
    void InitEventsSystem() //THESE ARE THE CALLBACKS FOR THE TOUCH EVENTS, WITH THIS YOU DONT NEED TO USE THE SCRIPT EVENT HANDLERS
    {
        // Get event System trigger component
       EventTrigger trigger = botao.gameObject.GetComponent<EventTrigger>();

       // If component is null then create it
       if (trigger == null)
       {
          trigger = botao.gameObject.AddComponent<EventTrigger>();
       }

       // If there is no triggers list then create it
       if (trigger.triggers == null)
       {
          trigger.triggers = new List<EventTrigger.Entry>();
       }

       // Create entry for touch events and add it to the list
       EventTrigger.Entry entry = new EventTrigger.Entry();
       EventTrigger.TriggerEvent callback1 = new EventTrigger.TriggerEvent();
       UnityEngine.Events.UnityAction<BaseEventData> pressCall = new UnityEngine.Events.UnityAction<BaseEventData>(PressEvent);
       callback1.AddListener(pressCall);
       entry.eventID = EventTriggerType.PointerDown;
       entry.callback = callback1;
       trigger.triggers.Add(entry);

       // Create entry for untouch events and add it to the list
       entry = new EventTrigger.Entry();
       EventTrigger.TriggerEvent callback2 = new EventTrigger.TriggerEvent();
       UnityEngine.Events.UnityAction<BaseEventData> releaseCall = new UnityEngine.Events.UnityAction<BaseEventData>(ReleaseEvent);
       callback2.AddListener(releaseCall);
       entry.eventID = EventTriggerType.PointerUp;
       entry.callback = callback2;
       trigger.triggers.Add(entry);

    }

    /// <summary>
    /// Pressing stop clears the start flag, so only the stop flag reads as pressed.
    /// </summary>
    public void PressEvent(BaseEventData eventData)
    {
        BotaoLigaMotor.botaoLigaMotorTahApertado = false;
        botaoDesligaMotorTahApertado = true;
    }
    /// <summary>
    /// Releasing clears both flags.
    /// </summary>
    public void ReleaseEvent(BaseEventData eventData)
    {
        BotaoLigaMotor.botaoLigaMotorTahApertado = false;
        botaoDesligaMotorTahApertado = false;
    }
}
