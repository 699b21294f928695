// Plain stand-in for Edy's Vehicle Physics (EVP): the vehicle components and the members the
// scripts set and read. Nothing is simulated: speed is read off the rigidbody.
using UnityEngine;

namespace EVP
{
    [System.Serializable]
    public class Wheel
    {
        public Transform wheelTransform;
    }

    public class VehicleController : MonoBehaviour
    {
        public Wheel[] wheels = new Wheel[0];
        public float maxSpeedForward = 27.78f;
        public float maxDriveForce = 2000f;
        public float forceCurveShape = 0.5f;
        public float steerInput;
        public float throttleInput;
        public float brakeInput;
        public float handbrakeInput;

        public float speed
        {
            get
            {
                var body = GetComponent<Rigidbody>();
                return body == null ? 0 : Vector3.Dot(body.velocity, transform.forward);
            }
        }
    }

    public class RigidbodyPause : MonoBehaviour { }
}
