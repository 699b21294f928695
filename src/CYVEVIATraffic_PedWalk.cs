using System.Collections;
using UnityEngine;

/// <summary>
/// Script do Cyvevia Envato responsavel pela movimentacao dos NPCS que andam na rua
/// </summary>
public class CYVEVIATraffic_PedWalk : MonoBehaviour
{
    #region Movimento
    private Animator anim; // animator do boneco
    public float accel = 0.8f; //aceleracao
    public float inertia = 0.9f;
    private float currentSpeed;// velocidade atual
    public float speedLimit = 10;// limite de velocidade
    public float minSpeed = 1; //velocidade minimax
    private float stopTime = 1; //tempo que o boneco fica parado
    public float rotationDamping = 6f;// velocidade pra virar no mapa
    public Transform waypoint;// Waypoint pra qual o npc ta indo agora
    #endregion

    #region Colisão
    private bool temAlguemNaFrente;// bool que verifica se tem algo na frente: Outro pedestre, carro
    public Transform[] Wheels; // lista de rodas se tiver o boneco montando alguma bicicleta da vida
    private float functionState; // funcao de estado pra desativar o o script em algumas condições
    public Transform posicaoDosRaycast; // raycast que o boneco usa pra desviar de objetos
    #endregion

    #region Core
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Awake()
    {
        functionState = 0;

    }

    void OnDestroy()
    {
    }

    void FixedUpdate()
    {
        // Speed is pushed to the animator before this step's changes, so the animation lags
        // movement by one physics step.
        anim.SetFloat("Speed", currentSpeed);
        RaycastHit ray1;
        RaycastHit raycast;
        RaycastHit raycast2;
        // 999 marks "nothing hit"; it is larger than every threshold checked below.
        float distanciaCarro = 999f;
        float distanciaPedestre1 = 999f;
        float distanciaPedestre2 = 999f;

        Vector3 carPos = posicaoDosRaycast.TransformPoint(0, 0, 0);//define que o raycast fica posicionado no meio do objeto
        Vector3 carPos2 = posicaoDosRaycast.TransformPoint(-1.3f, 0, 0);//define que o raycast fica posicionado na esquerda do objeto
        Vector3 carPos3 = posicaoDosRaycast.TransformPoint(1.3f,0,0);//define que o raycast fica posicionado na direita do objeto
        // The scale by 30 only sets direction for the raycasts, which pass their own 30-unit
        // length.
        Vector3 fwd = posicaoDosRaycast.TransformDirection(Vector3.forward) * 30;//define que a distancia das ondas do raycast eh de 30

        // Only hits tagged AIBus, Player or CYVEVIAForceAIStop count as a vehicle ahead; other
        // colliders leave the distance at 999.
        if (Physics.Raycast(carPos, fwd, out ray1, 30))  //Raycast pra colisão com onibus, carro do player e carro de outros jogadores
        {
            if (ray1.collider.gameObject.CompareTag("AIBus") || ray1.collider.gameObject.CompareTag("Player") || ray1.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
            {
                distanciaCarro = ray1.distance;
            }
        }

        bool temPedestre = false; //Variavel que registra que tem um npc na frente

        // The side rays fire at 1.3 units left and right of the ray origin so someone slightly
        // off-centre is still seen.
        if (Physics.Raycast(carPos2, fwd, out raycast, 30))//raycast pra colisao com outro npc na esquerda do npc atual
        {
            if (raycast.collider.gameObject.CompareTag("Player"))
            {
                distanciaPedestre1 = raycast.distance;
                if(distanciaPedestre1 < 7f)
                {
                    temPedestre = true;
                    functionState = 1f;
                    StartCoroutine(Slow());
                }
         

            }

        }


        if (Physics.Raycast(carPos3, fwd, out raycast2, 30))//raycast pra colisao com outro npc na direita do npc atual
        {
            if (raycast2.collider.gameObject.CompareTag("Player"))
            {
                distanciaPedestre2 = raycast2.distance;
                if (distanciaPedestre2 < 7f)
                {
                    temPedestre = true;
                    functionState = 1f;
                    StartCoroutine(Slow());
                }

            }

        }

        // A vehicle closer than 3 units or a player closer than 7 on either side starts a fresh
        // Slow coroutine each physics step while it persists; otherwise the walker accelerates.
        if (distanciaCarro < 3f || temPedestre) // muda a funcao de estado dependendo da distancia de cada raycast e temPedestre
        {
            functionState = 1f;
            StartCoroutine(Slow());

        }
        else
        {
            functionState = 0f;
            Accell();

        }

    }
    #endregion
   
    #region Acoes

    /// <summary>
    /// Funcao que gerencia a aceleracao do npc conforme o map
    /// </summary>
    private void Accell()
    {
        if(waypoint)
        {
        Quaternion rotation = Quaternion.LookRotation(waypoint.position - transform.position);
        // Turning is skipped when there is no waypoint, but the walker still moves straight ahead.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.fixedDeltaTime * rotationDamping);
        }
        // Speed grows by accel squared per step, about 0.64 with the default 0.8, and is capped
        // only after moving, so one step can use a speed above speedLimit.
        currentSpeed += accel * accel;
        transform.Translate(0, 0, Time.fixedDeltaTime * currentSpeed);

        if (currentSpeed >= speedLimit)
        {
            currentSpeed = speedLimit;
        }


    }
    /// <summary>
    /// Funcao que desacelera o boneco se for nescessario parar
    /// </summary>
    private IEnumerator Slow()
    {
        // Each call keeps 90% of the speed with the default inertia, so 10 drops to about 1 in 22
        // steps, when it is cut to zero.
        currentSpeed = currentSpeed * inertia;
        transform.Translate(0, 0, Time.fixedDeltaTime * currentSpeed);

        if (currentSpeed <= minSpeed)
        {
            currentSpeed = 0f;
            functionState = 0f;
            // The wait does not hold the walker still; the next FixedUpdate can call Accell again.
            yield return new WaitForSeconds(stopTime);


        }
        functionState = 0f;
        yield return new WaitForSeconds(0);
    }

    private IEnumerator AnimaRodas()
    {
        if (Wheels.Length > 0)
            foreach (Transform wheels in Wheels)
            {
                wheels.Rotate(currentSpeed * 10 * Time.fixedDeltaTime, 0, 0);
            }

        yield return new WaitForSeconds(0);

    }

    #endregion


}
