// Plain stand-in for Vehicle Physics Pro (VPP): the vehicle components, the data bus with its
// channels, and the members the scripts set and read; the VP* components stand in the global
// namespace, as the scripts name them unqualified. Nothing is simulated: the vehicle channel
// reports the rigidbody's speed and an engine that the ignition key starts and stops.
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;

/// <summary>
/// Each FixedUpdate reads the Input channel's Key: a positive value sets EngineWorking to 1, a
/// negative one sets it to 0, and 0 leaves it unchanged. It then writes Speed as the rigidbody's
/// forward velocity times 1000, or 0 without a rigidbody, and EngineRpm as 800000 while working.
/// Unset bus entries read 0.
/// </summary>
public class VPVehicleController : VehicleBase
{
    public Gearbox.Settings gearbox = new Gearbox.Settings();
    public Engine.ClutchSettings clutch = new Engine.ClutchSettings();
    public Engine.Settings engine = new Engine.Settings();
    public Brakes.Settings brakes = new Brakes.Settings();
    public Steering.Settings steering = new Steering.Settings();
}

public class VPWheelCollider : MonoBehaviour
{
    public bool invertedRotation;
    public Vector3 center;
    public float mass = 20, radius = 0.5f, suspensionDistance = 0.2f, suspensionAnchor, springRate, damperRate, groundPenetration;
}

public class VPAudio : MonoBehaviour
{
    public class Engine
    {
        public bool useManySounds;
        public AudioSource audioSource, audioSource1, audioSource2, audioSource3, audioSource4, audioSource5, audioSource6;
        public float audioBaseRpm1, audioBaseRpm2, audioBaseRpm3, audioBaseRpm4, audioBaseRpm5, audioBaseRpm6;
    }
    public Engine engine = new Engine();
}
public class VPTelemetry : MonoBehaviour { }
public class VPStandardInput : MonoBehaviour { }

public class VPDeviceInput : MonoBehaviour
{
    public enum DeviceModel { Generic, LogitechG27, TrustmasterT500RS }
    public DeviceModel deviceModel;
}

namespace VehiclePhysics
{
    public static class Channel
    {
        public const int Input = 0;
        public const int Vehicle = 1;
    }

    public static class InputData
    {
        public const int Steer = 0, Throttle = 1, Brake = 2, Handbrake = 3, Clutch = 4, ManualGear = 5, AutomaticGear = 6, Key = 7;
    }

    public static class VehicleData
    {
        public const int Speed = 0, EngineRpm = 1, EngineStalled = 2, EngineWorking = 3;
    }

    public class DataBus
    {
        readonly Dictionary<(int, int), int> values = new Dictionary<(int, int), int>();
        public int Get(int channel, int index) => values.TryGetValue((channel, index), out var v) ? v : 0;
        public void Set(int channel, int index, int value) => values[(channel, index)] = value;
    }

    public class VehicleBase : MonoBehaviour
    {
        public DataBus data = new DataBus();

        void FixedUpdate()
        {
            int key = data.Get(Channel.Input, InputData.Key);
            if (key != 0) data.Set(Channel.Vehicle, VehicleData.EngineWorking, key > 0 ? 1 : 0);
            var body = GetComponent<Rigidbody>();
            data.Set(Channel.Vehicle, VehicleData.Speed, body == null ? 0 : (int)(Vector3.Dot(body.velocity, transform.forward) * 1000));
            data.Set(Channel.Vehicle, VehicleData.EngineRpm, data.Get(Channel.Vehicle, VehicleData.EngineWorking) * 800000);
        }
    }

    public class Engine
    {
        public enum ClutchType { DiskFriction, TorqueConverter }
        public enum IdleControlType { Active, Passive }
        public class ClutchSettings
        {
            public ClutchType type;
            public float lockRatioBias, lockRpm, maxTorqueTransfer;
        }
        public class Settings
        {
            public bool canStall, rpmLimiter;
            public IdleControlType idleControl;
            public float frictionTorque, idleRpm, idleRpmCurveBias, idleRpmTorque, inertia, maxFuelPerRev, maxIdleThrottle, maxRpm,
                peakRpm, peakRpmCurveBias, peakRpmTorque, rotationalFriction, rpmLimiterCutoffTime, rpmLimiterMax, stallBias,
                stalledFrictionTorque, starterMotorBias, viscousFriction;
        }
    }

    public class Brakes
    {
        public class Settings { public float brakeBias, handbrakeAxle, handbrakeTorque, maxBrakeTorque; }
    }

    public class Steering
    {
        public class Settings
        {
            public bool ackerman;
            public float maxSteerAngle, toeAngle;
        }
    }

    public class Gearbox
    {
        public enum Type { Manual, Automatic }
        public class Settings
        {
            public Type type;
            public int automaticStartGear, auto2ndGearMinSpeed;
            public float automaticGearDownRevs, automaticGearUpRevs, automaticShiftInterval, automaticTransitionTime, manualShiftTime;
            public float[] forwardGearRatios, reverseGearRatios;
        }
    }
}
