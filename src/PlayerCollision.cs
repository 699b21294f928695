/*
 * When an AIBus-tagged object enters this trigger, calls MakeTheCollision on its
 * NovoAI_SegueWaypoint, but only while the controller's collisionsActivated is set; errors there
 * are swallowed.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    
    
    void OnTriggerEnter(Collider other)
    {
        if (MEPAI_Traffic_System_Controller.collisionsActivated && other.CompareTag("AIBus"))
        {
            try
            {
                NovoAI_SegueWaypoint scriptCarroQueEntrou = other.GetComponent<NovoAI_SegueWaypoint>();
                scriptCarroQueEntrou.MakeTheCollision();
            }
            catch
            {}
        }
    }
 
}
