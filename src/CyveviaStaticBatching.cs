/*
 * Merges the meshes under this GameObject into static batches when BatchaJa runs.
 */
using UnityEngine;

public class CyveviaStaticBatching : MonoBehaviour
{
    void BatchaJa()
    {
        StaticBatchingUtility.Combine(gameObject);
    }
}
