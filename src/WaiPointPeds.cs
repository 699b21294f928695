/*
 * Start and end points get a 1.5-radius trigger sphere in Awake. Start adds a child carrying
 * CYVEVIASpawnPED, placed on the point and facing nextWayPoint, when isSpawner is set, a next
 * point exists and disallowAutoSpawner is off. Three seconds after enable, start and end points
 * run the linking: an end without a next point first borrows one, then a start that has one shares
 * it.
 */
using UnityEngine;


/// <summary>
/// Pedestrian path point. It can create a ped spawner. Its ends join the WaiPointPeds paths whose
/// ends overlap them.
/// </summary>
public class WaiPointPeds : MonoBehaviour
{
    public bool isSpawner;
    public bool isCustomSpawner;
    public bool disallowAutoSpawner;
    public Transform nextWayPoint;
    public Transform altWayPoint;
    public bool ehFinal;
    public bool ehInicio;
    private WaiPointPeds scriptDoPathSobreposto;



    private void ChecaPraAssumirNextWaypoint()
    {
        if (ehFinal)
        {
            if (!nextWayPoint)
            {
                // The first overlapping collider within 1 unit whose WaiPointPeds has a next point
                // supplies it; other colliders throw or give null, and the search goes on.
                Collider[] c = Physics.OverlapSphere(transform.position,1f);
                for (int i=0; i<c.Length; i++)
                {
                    if (!nextWayPoint)
                    {
                        try
                        {
                            nextWayPoint = c[i].GetComponent<WaiPointPeds>().nextWayPoint;
                        }
                        catch
                        {
                            nextWayPoint = null;
                        }
                    }
                }
            }
        }
    }

        private void ChecaPraAssumirNextWaypointDoOutro()
    {
        // A start passes its own next point, not itself, to overlapping ends that have none, so
        // peds on that end skip this start.
        if (ehInicio && nextWayPoint)
        {
            Collider[] c = Physics.OverlapSphere(transform.position,1f);
            for (int i=0; i<c.Length; i++)
            {
                try
                {
                 WaiPointPeds scriptDoPathSobreposto = c[i].GetComponent<WaiPointPeds>();
                 if (!scriptDoPathSobreposto.nextWayPoint && scriptDoPathSobreposto.ehFinal)
                 {
                     scriptDoPathSobreposto.nextWayPoint = nextWayPoint;
                 }
                }
                catch
                {
                }
            }
        }
    }

    void CriaColliders()
    {
        SphereCollider s = gameObject.AddComponent<SphereCollider>();
        // A radius of 1.5 matches the wire sphere drawn in OnDrawGizmos.
        s.radius=1.5f;
        s.isTrigger=true;
    }

    void Awake()
    {
        if (ehFinal || ehInicio)
        {
            CriaColliders();
        }
    }

    void Start()
    {
        if (!disallowAutoSpawner)
        {
            try
            {
                if (isSpawner && nextWayPoint)
                {
                    GameObject meuSpawner = new GameObject();
                    meuSpawner.transform.SetParent(transform);
                    meuSpawner.transform.position = transform.position;
                    meuSpawner.transform.LookAt(nextWayPoint);
                    meuSpawner.AddComponent<CYVEVIASpawnPED>();
                    CYVEVIASpawnPED script = meuSpawner.GetComponent<CYVEVIASpawnPED>();
                    // Spawned peds get nextWayPoint as their first target.
                    script.proximoPathProAI = nextWayPoint;
                }
            }
            catch
            {
            }
        }
    }

    
    private void TentaCompletarAutoWaypoints()
    {
        ChecaPraAssumirNextWaypoint();
        ChecaPraAssumirNextWaypointDoOutro();
    }
    void OnEnable()
    {
        if (ehInicio || ehFinal)
        {
            // Invoked by name, so renaming TentaCompletarAutoWaypoints breaks the linking step
            // without a compile error.
            Invoke("TentaCompletarAutoWaypoints",3);
        }
    }
    
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position,new Vector3(1.3f,1.3f,1.3f));
        Gizmos.DrawWireSphere(transform.position,1.5f);
    }
   
}
