/*
 * Named marker that draws a yellow 2.5 by 3 by 2.5 wire box at its position in the scene view.
 */
using UnityEngine;

public class CYVEVIAEntryPoint : MonoBehaviour
{
    public string nome = "Vaga";

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, new Vector3(2.5f, 3f, 2.5f));
    }
}
