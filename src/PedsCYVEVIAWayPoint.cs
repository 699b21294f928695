/*
 * Marks one point of a pedestrian path for peds driven by PedsCYVEVIASegueWayPoint. When a tagged
 * ped enters the trigger of a point not marked as a start, the ped is sent on to nextWayPoint or
 * altWayPoint, or removed when no next point exists. Awake deletes the point when the controller
 * allows no peds. Start lets an end point without a next point borrow one from an overlapping
 * point.
 */
using UnityEngine;
using System.Collections;


public class PedsCYVEVIAWayPoint : MonoBehaviour
{
    public Transform nextWayPoint;
    private PedsCYVEVIASegueWayPoint scriptDoAI;
    public Transform altWayPoint;
    public bool ehFinal;
    public bool ehInicio;
    private PedsCYVEVIAWayPoint scriptDoPathSobreposto;
   
    private void ChecaPraAssumirNextWaypoint()
    {
        if (ehFinal)
        {
            if (!nextWayPoint)
            {
                // Collects colliders within 0.3; the first one whose PedsCYVEVIAWayPoint has a
                // next point wins. Colliders without the component throw into the empty catch and
                // are passed over.
                Collider[] c = Physics.OverlapSphere(transform.position,0.3f);
                for (int i=0; i<c.Length; i++)
                {
                    if (!nextWayPoint)
                    {
                        try
                        {
                            nextWayPoint = c[i].GetComponent<PedsCYVEVIAWayPoint>().nextWayPoint;
                        }
                        catch
                        {}
                    }
                }
            }
        }
    }

        private void ChecaPraAssumirNextWaypointDoOutro()
    {
        if (ehInicio)
        {
            Collider[] c = Physics.OverlapSphere(transform.position,0.3f);
            for (int i=0; i<c.Length; i++)
            {
                PedsCYVEVIAWayPoint scriptDoPathSobreposto = c[i].GetComponent<PedsCYVEVIAWayPoint>();
                if (!scriptDoPathSobreposto.nextWayPoint && scriptDoPathSobreposto.ehFinal)
                {
                    scriptDoPathSobreposto.nextWayPoint = transform;
                }
            }
        }
    }

    void Start()
    {
        ChecaPraAssumirNextWaypoint();
    }

    IEnumerator ChecaPathsTemporariamente()
    {
        ChecaPraAssumirNextWaypoint();
        yield return new WaitForSeconds(Random.Range(3f,20f));
    }
    
    void Awake()
    {
        // A maxPeds of 0 removes every such point as soon as it wakes.
        if (MEPAI_Traffic_System_Controller.maxPeds == 0)
        { // deleta o objeto se nao houver pedestres permitidos
            // na cena
            Destroy(gameObject);
            return;
        }
    }
    
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(transform.position,new Vector3(1.3f,1.3f,1.3f));
       
    }
    void OnTriggerEnter(Collider pedQueEntrou)
    {
        // eh uma ponta final do path
        if (!ehInicio)
        {
            if (pedQueEntrou.CompareTag("CYVEVIAPeds"))
            {
                scriptDoAI = pedQueEntrou.GetComponent<PedsCYVEVIASegueWayPoint>();
                if (nextWayPoint)
                {
                    // waypoint == false is Unity's null check. Only a ped with no target, or one
                    // heading to this point, is redirected, so peds passing on other paths keep
                    // their target.
                    if (scriptDoAI.waypoint == false || scriptDoAI.waypoint.transform == transform)
                    {
                        bool aplicaAltPoint = false;
                        if (altWayPoint)
                        {
                            // One-in-three chance of taking the alternate branch.
                            aplicaAltPoint = Random.Range(0f, 15f) > 10f;
                        }
                        if (aplicaAltPoint)
                        {
                            scriptDoAI.waypoint = altWayPoint;
                        }
                        else
                        {
                            scriptDoAI.waypoint = nextWayPoint;
                        }
                    }

                }
                // nao tem mais path nenhum aqui...
                else
                {
                    MEPAI_Traffic_System_Controller.RemovePed(pedQueEntrou.gameObject);
                }
            }
        }
    }
}
