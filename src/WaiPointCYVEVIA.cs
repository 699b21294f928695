/*
 * Marks one point of a car path and links paths together. Awake gives start and end points a
 * 1.5-radius trigger sphere. Start, unless disallowAutoSpawner is set, adds child spawner objects
 * facing nextWayPoint for isSpawner and isCustomSpawner points. Three seconds after enable, an end
 * with no next point takes one from an overlapping point, and a start with a next point hands that
 * point to overlapping ends that lack one. CriaWaypointsInterpolados can sample a curve into extra
 * points.
 */
using UnityEngine;

public class WaiPointCYVEVIA : MonoBehaviour
{
    public bool isSpawner;
    public bool isCustomSpawner;
    public bool disallowAutoSpawner;
    public bool rightBlinker;
    public bool leftBlinker;
    public Transform nextWayPoint;
    private NovoAI_SegueWaypoint scriptDoAI;
    public Transform altWayPoint;
    public bool ehFinal;
    public bool ehInicio;
    private WaiPointCYVEVIA scriptDoPathSobreposto;
    public bool generateCurvedPath;
    /// <summary>
    /// Number of samples counting both ends, so curveInterations minus 2 points are made; a value
    /// of 1 or 2 makes none.
    /// </summary>
    public int curveInterations = 3;

    private void ChecaPraAssumirNextWaypoint()
    {
        if (ehFinal)
        {
            if (!nextWayPoint)
            {
                // Looks at colliders within 1 unit, which include the trigger spheres on other
                // ends; the first one with a next point wins.
                Collider[] c = Physics.OverlapSphere(transform.position,1f);
                for (int i=0; i<c.Length; i++)
                {
                    if (!nextWayPoint)
                    {
                        try
                        {
                            nextWayPoint = c[i].GetComponent<WaiPointCYVEVIA>().nextWayPoint;
                        }
                        catch
                        {
                            // A collider without WaiPointCYVEVIA throws here; setting null keeps
                            // the loop searching.
                            nextWayPoint = null;
                        }
                    }
                }
            }
        }
    }

        private void ChecaPraAssumirNextWaypointDoOutro()
    {
        // A start shares its own next point, not itself, so the joined end goes straight past the
        // start.
        if (ehInicio && nextWayPoint)
        {
            Collider[] c = Physics.OverlapSphere(transform.position,1f);
            for (int i=0; i<c.Length; i++)
            {
                try
                {
                 WaiPointCYVEVIA scriptDoPathSobreposto = c[i].GetComponent<WaiPointCYVEVIA>();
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
        s.radius=1.5f;
        s.isTrigger=true;
    }

    void Awake()
    {
        // Only start and end points get a trigger sphere, which the overlap checks can then find.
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
                    // The spawner sits on this point, faces nextWayPoint and receives it as the
                    // first target for the cars it makes.
                    meuSpawner.transform.LookAt(nextWayPoint);
                    meuSpawner.AddComponent<CYVEVIASpawnCar>();
                    CYVEVIASpawnCar script = meuSpawner.GetComponent<CYVEVIASpawnCar>();
                    script.proximoPathProAI = nextWayPoint;
                }
            }
            catch
            {
            }

            try
            {
                if (isCustomSpawner && nextWayPoint)
                {
                    GameObject sp = new GameObject();
                    sp.transform.SetParent(transform);
                    sp.transform.position = transform.position;
                    sp.transform.LookAt(nextWayPoint);
                    // Same setup for a custom spawner; a point with both isSpawner and
                    // isCustomSpawner gets both children.
                    CYVEVIASpawnCarCustom script = sp.AddComponent<CYVEVIASpawnCarCustom>();
                    script.proximoPathProAI = nextWayPoint;
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Samples a quadratic Bezier through this point, next and next-of-next, with t running 0..1
    /// over curveInterations steps. With 3 steps, t is 0, 0.5 and 1. The ends are this point and
    /// next-of-next, so only the points between them are made.
    /// </summary>
    void CriaWaypointsInterpolados()
    {
        if (!generateCurvedPath || curveInterations <= 0 || nextWayPoint == null)
        {
            return; 
        }
        Vector3 p0,p1,p2;
        p0 = transform.position;
        p1 = nextWayPoint.position;
        // Needs nextWayPoint to carry WaiPointCYVEVIA with its own next point; otherwise this line
        // throws.
        p2 = nextWayPoint.GetComponent<WaiPointCYVEVIA>().nextWayPoint.position;
        float t;
        Vector3 pintermediario;
        
        GameObject[] intermediarios = new GameObject[curveInterations];
        for (int i=0; i< curveInterations; i++)
        {
            // Example with 4 samples: t is 0, 1/3, 2/3 and 1, and the two middle ones become
            // points.
            t = i / (curveInterations - 1f);
            // Quadratic Bezier; at t 0.5 it gives 0.25 p0 + 0.5 p1 + 0.25 p2.
            pintermediario = (1 - t) * (1- t) * p0 + 2 * (1-t) * t * p1 + t * t * p2;
            if (i != 0 && i != curveInterations - 1)
            {
            intermediarios[i] = new GameObject();
            intermediarios[i].transform.position = pintermediario;
            WaiPointCYVEVIA scriptT = intermediarios[i].AddComponent<WaiPointCYVEVIA>();
            // Intermediate points copy this point's blinker flags.
            if (rightBlinker)
            {
                scriptT.rightBlinker = true;
            }
            if (leftBlinker)
            {
                scriptT.leftBlinker = true;
            }
            
            Debug.Log("posicao intermediaria = " + intermediarios[i]);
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
            // Runs the linking once, 3 s after each enable, on start and end points only.
            Invoke("TentaCompletarAutoWaypoints",3);
        }
    }
    
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position,new Vector3(1.3f,1.3f,1.3f));
        Gizmos.DrawWireSphere(transform.position,1.5f);
    }
    void OnTriggerNaoEnterXXX(Collider carroQueEntrou)
    {
        try
        {
        // eh uma ponta final do path
        if (!ehInicio && carroQueEntrou.CompareTag("AIBus"))
        {
            scriptDoAI = carroQueEntrou.GetComponent<NovoAI_SegueWaypoint>();
            if (nextWayPoint)
            {
                // Only a car heading to this point, or one with no target, is redirected;
                // checaNovosParametrosWaypointAgora is then raised on that car.
                if (scriptDoAI.waypoint.transform == transform || scriptDoAI.waypoint == false)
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
                    scriptDoAI.checaNovosParametrosWaypointAgora = true;
                }

            }
            // nao tem mais path nenhum aqui...
            else
            {
                MEPAI_Traffic_System_Controller.RemoveCar(carroQueEntrou.gameObject);
            }
        }
        }
        catch
        {}
    }
}
