// Stand-in for Unity's AudioSource, AudioClip and AudioListener: they keep their state and "play" for the clip's length; no sound.
using System;

namespace UnityEngine
{
    /// <summary>
    /// AudioSource tracks playing with a flag and an end time. Play sets the end to now plus the
    /// clip length divided by pitch. isPlaying then checks the unscaled clock, or only the flag
    /// when looping.
    /// </summary>
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        /// <summary>Length of every stand-in clip, in seconds.</summary>
        public const float DefaultLength = 1f;
        public float length { get; internal set; } = DefaultLength;
        public int samples { get { return (int)(length * frequency); } }
        public int frequency { get { return 44100; } }
        public int channels { get { return 2; } }
        public bool isReadyToPlay { get { return true; } }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_PlayUntil = -1f;
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float panLevel { get; set; } = 1f;
        public float pan { get; set; }
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        public float time { get; set; }
        public bool isPlaying
        {
            get { return m_Playing && (loop || Time.unscaledTime < m_PlayUntil); }
        }
        public void Play()
        {
            if (clip == null) return;
            m_Playing = true; time = 0f;
            m_PlayUntil = Time.unscaledTime + clip.length / Math.Max(Math.Abs(pitch), 0.01f);
        }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); m_PlayUntil += delay; }
        /// <summary>
        /// Does nothing, so isPlaying stays false, whereas Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void UnPause() { if (clip != null) m_Playing = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

        internal override void EngineEnable() { if (playOnAwake && clip != null && !m_Playing) Play(); }
        internal override void EngineDisable() { m_Playing = false; }
    }
}
