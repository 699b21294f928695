// Stand-in for Unity's sound and animation: AudioSource, AudioClip (sample data kept),
// AudioListener, Animator, ParticleSystem and NavMeshAgent keep their state; nothing is heard,
// animated or simulated. AudioSource.isPlaying follows Play and Stop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency == 0 ? 0 : (float)samples / frequency;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        public bool SetData(float[] values, int offsetSamples)
        {
            Array.Copy(values, 0, data, offsetSamples * channels, Math.Min(values.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float dopplerLevel { get; set; } = 1;
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public bool isPlaying => playing && enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that does not loop; Unity reports false
        /// once the clip has played to its end.
        /// </summary>
        public void Play() => playing = clip != null;
        public void Stop() => playing = false;
        /// <summary>
        /// Does nothing here; Unity plays the given clip once, scaled by volumeScale, without
        /// changing clip.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        public float speed { get; set; } = 1;
        /// <summary>
        /// Uses string.GetHashCode, so the ids differ from Unity's hashes, and saved or hard-coded
        /// hash numbers won't match.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => parameters[id] = value;
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
        public float GetFloat(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is float f ? f : 0;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public float emissionRate { get; set; } = 10;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ConfigurableJoint : Joint { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        public float speed { get; set; } = 3.5f;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}
