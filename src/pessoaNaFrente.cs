/*
 * Detects another pedestrian ahead through this trigger and reports it in
 * scriptMovimento.temGenteNaFrenteAndando. OnTriggerStay gathers overlapping colliders each
 * physics step, and FixedUpdate empties the list before the next step. Update checks for an active
 * CYVEVIAPeds-tagged collider belonging to another person and lying within a direction cone. The
 * cone is narrow when the passenger is getting off. LateUpdate breaks long blocks: after more than
 * 2 seconds blocked, detection is suspended for about 2 seconds, then resumes. tipoMovimento 0
 * disables all of this.
 */
using UnityEngine;
using System.Collections.Generic;

public class pessoaNaFrente : MonoBehaviour
{

    public PedsCYVEVIASegueWayPoint scriptMovimento;
    public Passageiros scriptPassageiro;

    /// <summary>
    /// Overwritten in Awake, so any inspector value is ignored.
    /// </summary>
    public string strTagAtual;


    bool pulaFrame;
    /// <summary>
    /// The trigger's parent is treated as the person; the same holds for colliders found.
    /// </summary>
    Transform objPessoaAtual;
    Transform objPessoaNaFrente;
    List<Collider> listaColisores = new List<Collider>();

    string strTagBarriga = "BarrigaDoPed";




    public bool ehPraParar;
    float temporizador;

    /// <summary>
    /// Only logs when a script is unassigned; execution continues.
    /// </summary>
    void Awake()
    {
        if (!scriptPassageiro || !scriptMovimento)
        {
            Debug.LogError("Faltou configurar o script na pessoa " + transform.parent.gameObject.name);
        }
        strTagAtual = "CYVEVIAPeds";
        objPessoaAtual = transform.parent;
    }

    void OnTriggerStay(Collider c)
    {
        if (pulaFrame)
        {
            return;
        }
        if (scriptMovimento.tipoMovimento == 0)
        {
            return;
        }
        if (!listaColisores.Contains(c))
        {
            listaColisores.Add(c);


        }
    }
    /// <summary>
    /// Unity runs FixedUpdate before the physics step whose OnTriggerStay refills the list, so the
    /// list holds only colliders from the latest step.
    /// </summary>
    void FixedUpdate()
    {
        if (pulaFrame)
        {
            return;
        }
        if (scriptMovimento.tipoMovimento == 0)
        {
            return;
        }
        listaColisores.Clear();
    }
    /// <summary>
    /// Example: blocked for more than 2 s, pulaFrame turns true. Update then returns early without
    /// resetting ehPraParar, so the timer keeps running. After 2 more seconds, detection resumes.
    /// </summary>
    void LateUpdate()
    {
        if (ehPraParar)
        {
            temporizador += Time.deltaTime;
            if (temporizador > 2)
            {
                temporizador = 0;
                pulaFrame = !pulaFrame;
            }
        }


    }
    void Update()
    {
        if (pulaFrame)
        {
            // The ped walks on while detection is suspended.
            scriptMovimento.temGenteNaFrenteAndando = false;
            return;
        }
        if (scriptMovimento.tipoMovimento == 0)
        {
            return;
        }
        // Reset each frame, so the block holds only while a match is found this frame.
        ehPraParar = false;
        for (int i = 0; i < listaColisores.Count; i++)
        {
            // A collider destroyed since it was collected throws here, and is skipped.
            try
            {
                Collider c = listaColisores[i];
                objPessoaNaFrente = c.transform.parent;
                if ((c.gameObject.activeInHierarchy && c.gameObject.CompareTag(strTagAtual)
                    && objPessoaNaFrente != objPessoaAtual))
                {
                    Vector3 direcaoAtual = objPessoaAtual.TransformDirection(Vector3.forward);
                    Vector3 direcaoFrente = objPessoaNaFrente.position - objPessoaAtual.position;
                    // The dot product is the cosine of the angle to the other person. 0.9 means
                    // within about 26° of straight ahead; 0 means anywhere in the front half.
                    float dotAngleMinimo = 0;
                    if (scriptPassageiro.vaiDescer)
                    {
                        dotAngleMinimo = 0.9f;
                    }
                    else
                    {
                        dotAngleMinimo = 0.0f;
                    }
                    if (Vector3.Dot(direcaoAtual, direcaoFrente.normalized) > dotAngleMinimo)
                    {
                        //estou de frente pro cara
                        ehPraParar = true;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        scriptMovimento.temGenteNaFrenteAndando = ehPraParar;



    }
}
