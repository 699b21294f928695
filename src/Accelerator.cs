using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Touch accelerator button; the static acceleration value is read elsewhere as the throttle from 0
/// to 1.
/// </summary>
public class Accelerator : MonoBehaviour
{
    Graphic accelerator;
    public static float acceleration;
    bool taPisando;

    float tempValue;
    float movementRate = 0.85f;
    float autoCenterRate = 2f;


    void Start()
    {
        accelerator = GetComponent<Image>();
        InitEventsSystem();
    }
    /// <summary>
    /// Adds the down and up listeners to any EventTrigger entries that are already there instead of
    /// replacing them.
    /// </summary>
    void InitEventsSystem() //THESE ARE THE CALLBACKS FOR THE TOUCH EVENTS, WITH THIS YOU DONT NEED TO USE THE SCRIPT EVENT HANDLERS
    {
        // Get event System trigger component
       EventTrigger trigger = accelerator.gameObject.GetComponent<EventTrigger>();

       // If component is null then create it
       if (trigger == null)
       {
          trigger = accelerator.gameObject.AddComponent<EventTrigger>();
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
    /// With smoothing on, the held value ramps toward the target over time instead of jumping.
    /// </summary>
    void Update()
    {
        if(MEPCONTROL.suavizarAceleracao){ //A ACELERAÇÃO SERÁ APLICADA NO MEPICTRL -> carCtrl.acelerarCarro(Accelerator.acceleration);
            if(taPisando){
                acceleration = 1f;
            }else{ //destapado
                acceleration = 0f;
            }
            // Releasing the button gives a target of 0, which always goes through this branch: the
            // value falls at 2 per second, so from full throttle it reaches 0 in 0.5 seconds.
            if (Mathf.Abs(acceleration) < 0.9f){
                //center has more priority than the other two
                //center quickly if both left and right are not pressed
                tempValue = Mathf.MoveTowards(tempValue, 0.0f, autoCenterRate * Time.deltaTime);
            }else if (Mathf.Sign(tempValue) == Mathf.Sign(acceleration))
            {
                //increase or decrease movement normally
                tempValue = Mathf.MoveTowards(tempValue, Mathf.Sign(acceleration), movementRate * Time.deltaTime);
            }
            else
            {
                //quickly change direction
                tempValue = Mathf.MoveTowards(tempValue, Mathf.Sign(acceleration),
                        (autoCenterRate + movementRate) * Time.deltaTime);
            }
            // Writes the smoothed value over the raw target, so other readers see only the ramped
            // throttle.
            acceleration = tempValue;
        }
    }

    /// <summary>
    /// Without smoothing, the throttle jumps straight to full on press and to zero on release.
    /// </summary>
    public void PressEvent(BaseEventData eventData)
    {
        if(MEPCONTROL.suavizarAceleracao){
            taPisando = true;
        }else{
            acceleration = 1.0f;
        }
    }
    public void ReleaseEvent(BaseEventData eventData)
    {
        if(MEPCONTROL.suavizarAceleracao){
            taPisando = false;
        }else{
            acceleration = 0.0f;
        }
    }
}
