// Small working replacement for the RuntimeAudioClipLoader asset: decodes a WAV file with NAudio
// or an OGG file with NVorbis into an AudioClip holding the samples.
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using NVorbis;
using UnityEngine;

namespace RuntimeAudioClipLoader
{
    public static class Manager
    {
        /// <summary>
        /// Ignores loadInBackground and useCache: each call decodes the whole file into a new clip,
        /// while the asset can load in the background and reuse cached clips.
        /// </summary>
        public static AudioClip Load(string filePath, bool doStream, bool loadInBackground, bool useCache)
        {
            float[] samples;
            int channels, rate;
            if (Path.GetExtension(filePath).ToLowerInvariant() == ".ogg")
            {
                using var vorbis = new VorbisReader(filePath);
                channels = vorbis.Channels; rate = vorbis.SampleRate;
                samples = new float[vorbis.TotalSamples * channels];
                vorbis.ReadSamples(samples, 0, samples.Length);
            }
            else
            {
                using var wave = new AudioFileReader(filePath);
                channels = wave.WaveFormat.Channels; rate = wave.WaveFormat.SampleRate;
                var all = new List<float>();
                var buffer = new float[rate * channels];
                for (int n; (n = wave.Read(buffer, 0, buffer.Length)) > 0;)
                    for (int k = 0; k < n; k++) all.Add(buffer[k]);
                samples = all.ToArray();
            }
            var clip = AudioClip.Create(Path.GetFileNameWithoutExtension(filePath), samples.Length / channels, channels, rate, doStream);
            clip.SetData(samples, 0);
            return clip;
        }
    }
}
