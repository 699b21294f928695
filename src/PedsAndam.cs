/*
 * Moves this object each frame toward a point fixed at Start, the main camera's MouseOrbitCSHARP
 * target, and feeds the NavMeshAgent's speed into the Animator. A left click that hits a collider
 * sends the agent to the hit point. Both the Lerp and the agent move the same transform.
 */
using UnityEngine;
using UnityEngine.UI;
public class PedsAndam : MonoBehaviour
{

    Animator anim;
    /// <summary>
    /// Hashed once so SetFloat does not look up the string name every frame.
    /// </summary>
    private int idAnimAnda = Animator.StringToHash("Speed");
    public float speed = 0.1F;


    UnityEngine.AI.NavMeshAgent agent;
    public Vector3 destination;

    void Start()
    {
        this.anim = this.GetComponent<Animator>();
        agent = this.GetComponent<UnityEngine.AI.NavMeshAgent>();


        destination = Camera.main.GetComponent<MouseOrbitCSHARP>().Target.transform.position;


    }

    void Update()
    {
        // Moves a fraction speed*deltaTime of the remaining distance. With 0.1 at 60 fps that is
        // about 0.17% per frame, so motion slows as the object nears destination.
        transform.position = Vector3.Lerp(transform.position, destination, this.speed * Time.deltaTime);

        // Passes the agent's configured maximum speed, not its current velocity.
        anim.SetFloat(idAnimAnda, agent.speed);

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                agent.SetDestination(hit.point);
                transform.LookAt(hit.point);
            }
        }


    }
}
