/*
 * Drives one pedestrian, who may also be a passenger, toward its current waypoint Transform. Each
 * frame, Update decides whether walking is allowed and sets animator parameters, and FixedUpdate
 * then turns and moves the ped. OnTriggerStay lets two overlapping walkers settle which one goes
 * first. tipoMovimento picks standing, walking or a one-step teleport to waypointTeleportNovo.
 * AssumeNovoWaypoint moves the target along the WaiPointPeds chain once the ped arrives, and
 * OnDisable puts every per-trip field back to its start value.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class PedsCYVEVIASegueWayPoint : MonoBehaviour
{
    public readonly int	idAnimAnda = Animator.StringToHash("Speed");
    public readonly int	idAnimSentado = Animator.StringToHash("Sentado");
    public Animator anim;
    public bool tahSentado;
    /// <summary>
    /// Walk speed in units per second; FixedUpdate steps by speed times the fixed time step.
    /// </summary>
    public float speed = 0.1f;
    public bool podeRotacionar = true;
    public bool podeMoverFixedUpdate = true;
    /// <summary>
    /// Cleared when tipoMovimento is 0 and set back to true here only by OnDisable, so a ped
    /// stopped that way walks again only once something sets it true.
    /// </summary>
    public bool podeAndarAgora = true;
    public Transform waypoint;
    private WaiPointPeds scriptDoWaypoint;
    private bool aplicaAltPoint;
    private float distanciaDoWaypointAtual;
    /// <summary>
    /// Latch so that arriving at a waypoint picks the next target once; it is cleared when the ped
    /// is 0.5 units or more away.
    /// </summary>
    private bool jahCalculouNextWaypoint;
    /// <summary>
    /// Set by another ped's OnTriggerStay when that ped has right of way; while this is true and
    /// temGenteSobreposta is false, Update holds this ped still.
    /// </summary>
    public bool temGenteNaFrenteAndando;
    public bool temGenteSobreposta;
    public PedsCYVEVIASegueWayPoint scriptAndanteSobreposto;
    public Transform transformAndanteSobreposto;
    private float distanciaDoPlayer;
    private bool jaPediuPraDesativarAnimator;
    public bool ehPedNoPonto;
    public Collider pessoaQueTaNaFrente;
    private SkinnedMeshRenderer[] rendererDaPessoa;
    public Transform waypointTeleportNovo; // recebe o waypoint quando vai ser TELEPORT. se nao for teleport, eh null
    private Passageiros scriptPassageiro;
    public int tipoMovimento; // 0 = parado // 1 = anda normal para o proximo waypoint // 2 = teleport pro waypointTeleportNovo
    public GameObject posicaoDosRaycast;
    public float minDistDoPedDaFrenteAManter;
    public bool esperaTeleport;
    private CapsuleCollider colisorPed;
    private Vector3 direcaoPraRotacionar;

    void Awake()
    {
        minDistDoPedDaFrenteAManter = Random.Range(0.3f,1f);
        try
        {
        anim = GetComponent <Animator>();
        }
        catch
        {
        }
        try
        {
            scriptPassageiro = GetComponent<Passageiros>();
        }
        catch
        {
            scriptPassageiro = null;
        }
        try
        {
            rendererDaPessoa = GetComponentsInChildren<SkinnedMeshRenderer>();
        }
        catch
        {
        }
        try
        {
            colisorPed = GetComponent<CapsuleCollider>();
        }
        catch
        {
        }
    }
    void OnEnable()
    {
        // Calls the method named by strMataPedestre repeatedly. The first delay and the period are
        // each drawn once per enable from 7 to 15 s, so different peds usually run it at different
        // times.
        InvokeRepeating(MEPAI_Traffic_System_Controller.strMataPedestre,Random.Range(7f,15f),Random.Range(7f,15f));
    }

    void OnDisable()
    {
       // Puts the object at the origin and clears all per-trip state, so a later OnEnable starts
       // the ped from scratch; the repeating call is cancelled too.
       transform.position=Vector3.zero; transform.rotation=Quaternion.identity;
       tahSentado= false;
       podeRotacionar = true;
       waypoint = null;
       scriptDoWaypoint = null;
       aplicaAltPoint = false;
       distanciaDoWaypointAtual= 0;
       jahCalculouNextWaypoint=false;
       temGenteNaFrenteAndando = false;
       temGenteSobreposta = false;
       scriptAndanteSobreposto = null;
       transformAndanteSobreposto = null;
       distanciaDoPlayer = 0;
       jaPediuPraDesativarAnimator = false;
        pessoaQueTaNaFrente = null;
        podeMoverFixedUpdate = true;
        waypointTeleportNovo = null;
        tipoMovimento = 0;
        esperaTeleport = false;
        podeAndarAgora = true;
        direcaoPraRotacionar = Vector3.zero;
        CancelInvoke(MEPAI_Traffic_System_Controller.strMataPedestre);
    }
    void AtivaDesativaRenderer(bool ehPraAtivar)
    {
        anim.enabled = ehPraAtivar;
        for (int i=0; i< rendererDaPessoa.Length-1; i++)
        {
            rendererDaPessoa[i].enabled = ehPraAtivar;
        }
    }

    void OnBecameVisible()
    {
        AtivaDesativaRenderer(true);
    }

    void OnBecameInvisible()
    {
        AtivaDesativaRenderer(false);
    }

    public void AssumeNovoWaypoint()
    {
        try
        {
            // The whole body sits in try/catch, so a missing waypoint, or a waypoint without
            // WaiPointPeds, is silently ignored.
            distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);

            if (distanciaDoWaypointAtual < 0.5f)
            {
                if (!jahCalculouNextWaypoint)
                {
                    scriptDoWaypoint = waypoint.GetComponent<WaiPointPeds>();
                    jahCalculouNextWaypoint = true;
                    if (scriptDoWaypoint.nextWayPoint)
                    {
                        aplicaAltPoint = false;
                        if (scriptDoWaypoint.altWayPoint)
                        {
                            // Random.Range(0,15) above 10 gives a one-in-three chance of taking
                            // the alternate branch.
                            aplicaAltPoint = Random.Range(0f, 15f) > 10f;
                        }
                        if (aplicaAltPoint)
                        {
                            waypoint = scriptDoWaypoint.altWayPoint;
                        }
                        else
                        {
                            waypoint = scriptDoWaypoint.nextWayPoint;
                        }
                    }
                    else
                    {
                        // End of the path: a ped waiting at a stop goes back through
                        // PassageirosPool, and any other ped goes through the traffic controller.
                        if (ehPedNoPonto)
                        {
                            PassageirosPool.RemovePassageiro(gameObject);
                        }
                        else
                        {
                            MEPAI_Traffic_System_Controller.RemovePed(gameObject);
                        }
                    }
                }
            }
            else
            {
                // Once the ped leaves the 0.5 radius the latch resets; a new target is normally
                // farther away than that, so the next call clears it.
                jahCalculouNextWaypoint = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Removes the ped once it is farther from the camera than the spawn limit. A passenger who has
    /// already boarded, and a seated driver (seated and not waiting at a stop), are never removed here.
    /// </summary>
    void MataPedestre()
    {
        if (tahSentado && !ehPedNoPonto || scriptPassageiro.jaEntrou)
        {
            return;
        }
        distanciaDoPlayer = Vector3.Distance(transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);
        if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED)
        {
            if (ehPedNoPonto)
            {
                PassageirosPool.RemovePassageiro(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemovePed(gameObject);
            }
        }
    }


    void FixedUpdate()
    {
        MovePedestreFixedUpdate();
   }

    
    void OnTriggerStay(Collider c)
    {
        try
        {
            if (podeAndarAgora)  //nao deixa ele parar na frente da porta enquanto tentam entrar/sair
            {
                if (!scriptPassageiro.vaiDescer)
                {
                    if (c.CompareTag("CYVEVIAPeds"))
                    {
                        transformAndanteSobreposto = c.gameObject.transform;
                        scriptAndanteSobreposto = c.gameObject.GetComponent<PedsCYVEVIASegueWayPoint>();
                        if (scriptAndanteSobreposto.podeAndarAgora && Vector3.Distance(transform.position, transformAndanteSobreposto.position) < 0.25f) // so avalio se o andante de cima estah andando, se estiver parado nao conta a distancia
                        {
                            // Of two walkers closer than 0.25, this one gets right of way and the
                            // other is flagged as blocked by a walker in front, so only one of
                            // them keeps stepping.
                            temGenteSobreposta = true;
                            scriptAndanteSobreposto.temGenteSobreposta = false;
                            scriptAndanteSobreposto.temGenteNaFrenteAndando = true;
                        }
                    }
                }
            }
        }
        catch
        {
        }


    }
 
    void LateUpdate()
    {
        // Clears right of way after each frame's Update, so OnTriggerStay must set it again for
        // the ped to keep it.
        temGenteSobreposta = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Movement in FixedUpdate needs podeAndarAgora, a tipoMovimento other than 0, and either
        // no walker ahead or right of way. Example: a ped flagged as blocked but holding right of
        // way over the walker it overlaps still moves.
        podeMoverFixedUpdate = false;
        if (!temGenteNaFrenteAndando || temGenteSobreposta)
        {
            if (podeAndarAgora && tipoMovimento != 0)
            {
                podeMoverFixedUpdate = true;
            }
        }
        MovePedestreUpdate();
    }

    public void DesativaAnimator()
    {
        anim.enabled = false;
    }

    
    public void AtivaAnimatorAgora()
    {
        // Returns early only when the animator is already running and no disable is pending;
        // otherwise it cancels the pending disable and turns the animator on.
        if (anim.enabled && !jaPediuPraDesativarAnimator)
        {
            return;
        }
        jaPediuPraDesativarAnimator = false;
        CancelInvoke(MEPAI_Traffic_System_Controller.strInvokeDesativaAnimator);
        anim.enabled = true;
    }

    void MovePedestreUpdate()
    {
        switch (tipoMovimento)
        {
            case 0:
                // eh pra ficar parado
                podeAndarAgora = false;
                anim.SetFloat(idAnimAnda, 0f);
                anim.SetBool(idAnimSentado, tahSentado);
                // The flag allows one pending disable at a time; after 5 s the method named by
                // strInvokeDesativaAnimator runs unless AtivaAnimatorAgora cancels it first.
                if(!jaPediuPraDesativarAnimator)
                {
                    jaPediuPraDesativarAnimator = true;
                    Invoke(MEPAI_Traffic_System_Controller.strInvokeDesativaAnimator,5f);
                }
                break;

            case 1:
                // eh pra andar normal
                AtivaAnimatorAgora();
                // The walking animation plays only when nothing blocks the ped; a blocked ped
                // idles with Speed 0 but still turns toward the waypoint.
                if (temGenteNaFrenteAndando || !podeAndarAgora || temGenteSobreposta)
                {
                    anim.SetFloat(idAnimAnda, 0f);
                    anim.SetBool(idAnimSentado, false);
                }
                else
                {
                    anim.SetBool(idAnimSentado, false);
                    anim.SetFloat(idAnimAnda, 1f);
                }
                RotacionaPedAgora();
                break;

            default:
                break;
        }
    
    }

    void RotacionaPedAgora()
    {
        // Skips turning within 0.01 of the waypoint, where the direction is too short to use. The
        // direction keeps its height part, so a waypoint above or below tilts the ped.
        if (Vector3.Distance(waypoint.position,transform.position) > 0.01f)
        {
            direcaoPraRotacionar = waypoint.position - transform.position;
            if (direcaoPraRotacionar.magnitude > 0)
            {
                transform.rotation = Quaternion.LookRotation(direcaoPraRotacionar);
            }
        }
    }
    void MovePedestreFixedUpdate()
    {
        if (!podeMoverFixedUpdate)
        {
            return;
        }
        switch (tipoMovimento)
        {
            case 1:
                RotacionaPedAgora();
                // Inside FixedUpdate, Time.deltaTime is the fixed step; with speed 0.1 and a 0.02
                // s step the ped moves 0.002 per step and never passes the waypoint.
                transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * speed);
                break;
            case 2:
                // The teleport takes one physics step, after which the ped walks normally toward
                // waypoint.
                transform.position = waypointTeleportNovo.position;
                tipoMovimento = 1;
                break;
            default:
                // nao faz nada
                break;
        }
    }

}
