using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Botão de buzina na tela; buzinaTocando fica verdadeiro enquanto o botão está apertado.
/// </summary>
public class Buzina : MonoBehaviour
{
    public static bool buzinaTocando;

    void Start()
    {
        CyveviaUtils.AdicionaEventosDeToque(gameObject, PressEvent, ReleaseEvent);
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
