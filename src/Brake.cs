using UnityEngine;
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
        CyveviaUtils.AdicionaEventosDeToque(gameObject, PressEvent, ReleaseEvent);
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
