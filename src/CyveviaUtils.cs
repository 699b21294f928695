/*
 * Static smoothing helpers, plus a helper that wires touch press and release callbacks onto UI
 * objects through EventTrigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class CyveviaUtils : MonoBehaviour
{
    /// <summary>
    /// Moves output toward input by a share scaled by Time.deltaTime, so the rate does not depend
    /// on frame rate. Input 10, output 0, sensibilidade 5 and a 0.02 s frame give 1.
    /// </summary>
    public static float LowPassFloat(float input, float output, float sensibilidade)
    {
        return output + sensibilidade * (input - output) * Time.deltaTime;
    }

    /// <summary>
    /// Exponential smoothing whose state lives in the caller's buffer; init seeds the buffer with
    /// the target, so the first result equals the target. With factor 0.2, target 10 and buffer 0,
    /// the results are 2, then 3.6.
    /// </summary>
    public static Vector3 lowPassFilter(Vector3 targetValue, ref Vector3 intermediateValueBuf, float factor, bool init)
    {
        if (init)
        {
            intermediateValueBuf = targetValue;
        }

        var newVal = new Vector3
        {
            x = targetValue.x * factor + intermediateValueBuf.x * (1f - factor),
            y = targetValue.y * factor + intermediateValueBuf.y * (1f - factor),
            z = targetValue.z * factor + intermediateValueBuf.z * (1f - factor),
        };

        intermediateValueBuf = newVal;

        return newVal;
    }

    /// <summary>
    /// Liga o apertar e o soltar de um botão de toque, somando às entradas que o EventTrigger do
    /// botão já tiver.
    /// </summary>
    public static void AdicionaEventosDeToque(GameObject botao, UnityAction<BaseEventData> aperta, UnityAction<BaseEventData> solta)
    {
        EventTrigger trigger = botao.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = botao.AddComponent<EventTrigger>();
        }
        if (trigger.triggers == null)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        // Uses a fresh Entry per event, since each Entry holds one eventID and its own callback
        // list.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener(aperta);
        trigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerUp;
        entry.callback.AddListener(solta);
        trigger.triggers.Add(entry);
    }
}
