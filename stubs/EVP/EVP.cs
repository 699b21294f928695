// Plain stand-in for Edy's Vehicle Physics (EVP): the vehicle components and the members the
// scripts set and read. Nothing is simulated.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
    }

    public class RigidbodyPause : MonoBehaviour { }
}
