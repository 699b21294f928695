/*
 * Sets a trailer rigidbody's mass and centre of mass at start. Each physics step, it then moves
 * each wheel mesh to the world pose of the wheel collider with the same index.
 */
using UnityEngine;

[RequireComponent(typeof (Rigidbody))]
public class Trailer : MonoBehaviour {

    public Transform[] RodasMesh;
    public WheelCollider[] RodasCOLISOR;
    public Transform CentroDaGravidade;
    public float PesoTrailer = 3000f;
    Rigidbody TrailerRigido;

    void Start()
    {
        // localPosition is relative to the transform's parent, so it matches the rigidbody's local
        // space when CentroDaGravidade is a direct child of the trailer.
        GetComponent<Rigidbody>().centerOfMass = CentroDaGravidade.localPosition;
        GetComponent<Rigidbody>().mass = PesoTrailer;
    }

    void FixedUpdate()
    {
        // Meshes and colliders pair by index, so RodasMesh needs at least as many entries as
        // RodasCOLISOR.
        for (int j = 0; j < RodasCOLISOR.Length; j++)
        {
            Quaternion quat;
            Vector3 position;
            RodasCOLISOR[j].GetWorldPose(out position, out quat);

            RodasMesh[j].position = position;
            RodasMesh[j].rotation = quat;
        }
    }
}
