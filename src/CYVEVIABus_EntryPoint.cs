/*
 * Hides its renderer at wake, leaving just the collider, which the editor draws as a yellow 2.5 by
 * 2.5 by 10 box.
 */
using UnityEngine;

public class CYVEVIABus_EntryPoint : MonoBehaviour
{
    void Awake()
    {
        // vai ser usado como colisor
        GetComponent<Renderer>().enabled = false;
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawCube(transform.position,new Vector3(2.5f,2.5f,10));
    }
}
