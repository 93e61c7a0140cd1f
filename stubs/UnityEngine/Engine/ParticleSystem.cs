// Stand-in for Unity's ParticleSystem: keeps its settings and play state (plays for its duration unless looping); no particles.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;
        float m_Start;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float gravityModifier { get; set; }
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public int maxParticles { get; set; } = 1000;
        public int particleCount { get { return 0; } }
        public float time { get { return m_Playing ? Time.time - m_Start : 0f; } set { m_Start = Time.time - value; } }
        public bool isPlaying { get { return m_Playing && !m_Paused && (loop || Time.time - m_Start < startDelay + duration); } }
        public bool isStopped { get { return !isPlaying && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            m_Playing = true; m_Paused = false; m_Start = Time.time;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_Playing = false; m_Paused = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { m_Paused = true; if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false); }
        /// <summary>
        /// Clear, Simulate and Emit do nothing and particleCount is always 0. In Unity they remove,
        /// advance or spawn particles.
        /// </summary>
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }
        public void Emit(int count) { }
        ParticleSystem[] Children()
        {
            ParticleSystem[] all = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, p => p != this);
        }
        internal override void EngineEnable() { if (playOnAwake && !m_Playing) Play(false); }
        internal override void EngineDisable() { m_Playing = false; }
    }
}
