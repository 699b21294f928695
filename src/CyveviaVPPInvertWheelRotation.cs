/*
 * Copies invertRotation onto each listed wheel collider's invertedRotation in Awake, before any
 * Start runs.
 */
using UnityEngine;

public class CyveviaVPPInvertWheelRotation : MonoBehaviour
{
    public VPWheelCollider[] wheelColliders;
    public bool invertRotation = true;

    void Awake()
    {
        foreach (var wheelCollider in wheelColliders)
        {
            wheelCollider.invertedRotation = invertRotation;
        }
    }

}
