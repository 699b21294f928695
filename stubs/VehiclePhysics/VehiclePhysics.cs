// Plain stand-in for Vehicle Physics Pro (VPP): the vehicle components and the members the scripts
// set and read; the VP* components stand in the global namespace, as the scripts name them
// unqualified. Nothing is simulated.
using UnityEngine;

public class VPVehicleController : VehiclePhysics.VehicleBase
{
}

public class VPWheelCollider : MonoBehaviour
{
    public bool invertedRotation;
}

public class VPAudio : MonoBehaviour { }
public class VPTelemetry : MonoBehaviour { }
public class VPDeviceInput : MonoBehaviour { }
public class VPStandardInput : MonoBehaviour { }

namespace VehiclePhysics
{
    public class VehicleBase : MonoBehaviour
    {
    }

    public class Engine
    {
        public enum ClutchType { DiskFriction, TorqueConverter }
        public enum IdleControlType { Active, Passive }
    }

    public class Gearbox
    {
        public enum Type { Manual, Automatic }
    }
}
