using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Volante na tela. Enquanto o dedo o segura, o volante gira com o dedo em volta do seu centro,
/// até ctrlVolanteMaxSteeringAngle graus para cada lado; solto, volta ao centro a
/// ctrlVolanteWheelReleaseSpeed graus por segundo. O valor estático angle vai de -1 a 1.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
    public static float angle;

    float anguloMaximo;
    float velocidadeVolta;
    float anguloVolante;
    float anguloDoDedoAnterior;
    bool segurando;

    void Start()
    {
        anguloMaximo = PlayerPrefs.GetFloat("ctrlVolanteMaxSteeringAngle", 360f);
        velocidadeVolta = PlayerPrefs.GetFloat("ctrlVolanteWheelReleaseSpeed", 200f);

        CyveviaUtils.AdicionaEventosDeToque(gameObject, PressEvent, ReleaseEvent);
    }

    float AnguloDoDedo()
    {
        Vector2 dedo = (Vector2)Input.mousePosition - (Vector2)transform.position;
        return Mathf.Atan2(dedo.y, dedo.x) * Mathf.Rad2Deg;
    }

    public void PressEvent(BaseEventData eventData)
    {
        segurando = true;
        anguloDoDedoAnterior = AnguloDoDedo();
    }
    public void ReleaseEvent(BaseEventData eventData)
    {
        segurando = false;
    }

    void Update()
    {
        if (segurando)
        {
            // Girar o dedo no sentido horário vira o volante para a direita.
            float anguloDoDedo = AnguloDoDedo();
            anguloVolante -= Mathf.DeltaAngle(anguloDoDedoAnterior, anguloDoDedo);
            anguloDoDedoAnterior = anguloDoDedo;
        }
        else
        {
            anguloVolante = Mathf.MoveTowards(anguloVolante, 0f, velocidadeVolta * Time.deltaTime);
        }
        anguloVolante = Mathf.Clamp(anguloVolante, -anguloMaximo, anguloMaximo);
        transform.localEulerAngles = new Vector3(0f, 0f, -anguloVolante);
        angle = anguloVolante / anguloMaximo;
    }
}
