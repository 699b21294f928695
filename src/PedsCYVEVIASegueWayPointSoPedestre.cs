/*
 * Walks a pedestrian that has no passenger role along the WaiPointPeds chain. FixedUpdate turns
 * and moves the ped toward waypoint, and AssumeNovoWaypoint then picks the next or alternate point
 * on arrival; any exception during that step removes the ped through the traffic controller.
 * Update sets animator parameters from tipoMovimento and, every 4 to 7 s, removes the ped if it is
 * farther from the camera than the spawn limit. OnDisable restores every field so the object can
 * be enabled again.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class PedsCYVEVIASegueWayPointSoPedestre : MonoBehaviour
{
    public readonly int	idAnimAnda = Animator.StringToHash("Speed");
    public readonly int	idAnimSentado = Animator.StringToHash("Sentado");
    public Animator anim;
    /// <summary>
    /// Units per second; with a 0.02 s fixed step the ped moves 0.018 per physics step.
    /// </summary>
    public float speed = 0.9f;
    public bool podeRotacionar = true;
    public int tipoMovimento = 1; // 0 = parado // 1 = anda normal para o proximo waypoint // 2 = teleport pro waypointTeleportNovo
    public bool podeAndarAgora = true;
    public Transform waypoint;
    private WaiPointPeds scriptDoWaypoint;
    private bool aplicaAltPoint;
    private float distanciaDoWaypointAtual;
    private bool jahCalculouNextWaypoint;
    private float distanciaDoPlayer;
    private bool jaPediuPraDesativarAnimator;
    private SkinnedMeshRenderer[] rendererDaPessoa;
    public Transform waypointTeleportNovo; // recebe o waypoint quando vai ser TELEPORT. se nao for teleport, eh null
    public bool esperaTeleport;
    
    private Vector3 direcaoPraRotacionar;
    /// <summary>
    /// Seconds since the last distance check, compared against tikTakMax.
    /// </summary>
    private float tikTak;
    private float tikTakMax = 5f;

    void Awake()
    {
        try
        {
        anim = GetComponent <Animator>();
        }
        catch
        {
        }
        try
        {
            rendererDaPessoa = GetComponentsInChildren<SkinnedMeshRenderer>();
        }
        catch
        {
        }
        // Each ped gets its own check period between 4 and 7 s, so peds spawned together usually
        // check at different times.
        tikTakMax = Random.Range(4f,7f);
    }

    void OnDisable()
    {
        tikTak = 0;
        transform.position=Vector3.zero; transform.rotation=Quaternion.identity;
        podeRotacionar = true;
        waypoint = null;
        scriptDoWaypoint = null;
        aplicaAltPoint = false;
        distanciaDoWaypointAtual= 0;
        jahCalculouNextWaypoint=false;
        distanciaDoPlayer = 0;
        jaPediuPraDesativarAnimator = false;
        waypointTeleportNovo = null;
        // Back to walking (1), so a re-enabled ped moves as soon as it has a waypoint.
        tipoMovimento = 1;
        esperaTeleport = false;
        podeAndarAgora = true;
        direcaoPraRotacionar = Vector3.zero;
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
            distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);

            // Arrival means being within 0.5; the latch makes the choice once per arrival and
            // resets when the ped is farther away again.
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
                            // One-in-three chance of taking the alternate branch.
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
                        // Last point of the path: the ped is handed back to the traffic
                        // controller.
                        MEPAI_Traffic_System_Controller.RemovePed(gameObject);
                        
                    }
                }
            }
            else
            {
                jahCalculouNextWaypoint = false;
            }
        }
        catch
        {
        }
    }

    void MataPedestre()
    {
        distanciaDoPlayer = Vector3.Distance(transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);
        if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED)
        {
            Debug.Log("Matou pedestre" + gameObject.name);
            MEPAI_Traffic_System_Controller.RemovePed(gameObject);
        }
    }


    void FixedUpdate()
    {
        MovePedestreFixedUpdate();
    }

 
    // Update is called once per frame
    void Update()
    {
            
        MovePedestreUpdate();
        
        tikTak += Time.deltaTime;
        // Example: tikTakMax 5 at 60 frames per second gives a check about every 300 frames; the
        // timer restarts from 0, dropping any overshoot.
        if(tikTak >= tikTakMax)
        {
            tikTak = 0;
            MataPedestre();
        }
    }

    public void DesativaAnimator()
    {
        anim.enabled = false;
    }

    
    /// <summary>
    /// Turns the animator on and cancels any pending delayed disable, but only when the animator is
    /// currently off.
    /// </summary>
    public void AtivaAnimatorAgora()
    {
        if (anim.enabled)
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
                // Only one delayed disable is queued per stop; the flag is cleared when
                // AtivaAnimatorAgora turns the animator back on, or by OnDisable.
                if(!jaPediuPraDesativarAnimator)
                {
                    jaPediuPraDesativarAnimator = true;
                    Invoke(MEPAI_Traffic_System_Controller.strInvokeDesativaAnimator,5f);
                }
                break;

            case 1:
                // eh pra andar normal
                podeAndarAgora = true;
                AtivaAnimatorAgora();
                if (!podeAndarAgora)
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
        // No turn within 0.01 of the target; height differences tilt the ped.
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
        try
        {
            switch (tipoMovimento)
            {
                case 1:
                    RotacionaPedAgora();
                    transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * speed);
                    // Called after the step, so the new target is chosen in the same physics step
                    // in which the ped arrives.
                    AssumeNovoWaypoint();
                    break;
                case 2:
                    // One physics step puts the ped on waypointTeleportNovo, and it walks on from
                    // there.
                    transform.position = waypointTeleportNovo.position;
                    tipoMovimento = 1;
                    break;
                default:
                    // nao faz nada
                    break;
            }
        }
        catch
        {
            // Any failure in the step, such as a null waypoint or teleport target, removes the
            // ped.
            MEPAI_Traffic_System_Controller.RemovePed(gameObject);
        }
    }

}
