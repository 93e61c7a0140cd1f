// Stand-in for Unity's legacy Animation, AnimationClip and AnimationState: clips are named, play for a fixed short
// length and keep their state; no skinning. Art is missing here, so a clip asked for by name exists (its length fixed).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each Animation keeps a list of named states and a queue of names. Looking up a name creates
    /// its state on demand, and Play, Blend and PlayQueued switch those states on. EngineTick
    /// advances each enabled state by scaled time and ends non-looping ones at their length. Once
    /// all of them have ended, it starts the next queued name.
    /// </summary>
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    public sealed class AnimationClip : Object
    {
        /// <summary>Length of every stand-in clip, in seconds.</summary>
        public const float DefaultLength = 1f;
        public float length { get; internal set; } = DefaultLength;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public Bounds localBounds { get; set; }
        public AnimationClip() { }
        internal AnimationClip(string name) { SetName(name); }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal bool m_Enabled;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        readonly List<string> m_Queue = new List<string>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }

        AnimationState State(string name, bool create)
        {
            foreach (AnimationState s in m_States) if (s.name == name) return s;
            if (!create || name == null) return null;
            AnimationClip c = clip != null && clip.GetName() == name ? clip : new AnimationClip(name);
            AnimationState st = new AnimationState { m_Owner = this, name = name, clip = c, wrapMode = c.wrapMode };
            m_States.Add(st);
            return st;
        }
        /// <summary>
        /// Unity's indexer gives null for a name with no clip, but this lookup creates the state,
        /// so it also raises GetClipCount.
        /// </summary>
        public AnimationState this[string name] { get { return State(name, true); } }
        public AnimationClip GetClip(string name) { return name == null ? null : State(name, true).clip; }
        public int GetClipCount() { return m_States.Count; }
        public void AddClip(AnimationClip c, string newName)
        {
            AnimationState s = State(newName, false);
            if (s != null) m_States.Remove(s);
            m_States.Add(new AnimationState { m_Owner = this, name = newName, clip = c, wrapMode = c != null ? c.wrapMode : WrapMode.Default });
        }
        /// <summary>
        /// The frame range is ignored here, whereas Unity builds the new clip from just those
        /// frames.
        /// </summary>
        public void AddClip(AnimationClip c, string newName, int firstFrame, int lastFrame) { AddClip(c, newName); }
        public void RemoveClip(string name) { AnimationState s = State(name, false); if (s != null) m_States.Remove(s); }
        public void RemoveClip(AnimationClip c) { m_States.RemoveAll(s => s.clip == c); }

        public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.m_Enabled) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = State(name, false); return s != null && s.m_Enabled; }

        public bool Play() { return clip != null && Play(clip.GetName()); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        /// <summary>
        /// Returns true for any non-empty name, since a missing state is created; Unity returns
        /// false when there is no such clip.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            if (string.IsNullOrEmpty(animation)) return false;
            AnimationState st = State(animation, true);
            foreach (AnimationState s in m_States)
                if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.m_Enabled = false; s.time = 0f; }
            m_Queue.Clear();
            st.m_Enabled = true;
            st.weight = 1f;
            st.time = 0f;
            return true;
        }
        /// <summary>
        /// Switches at once here, whereas Unity fades weights over fadeLength, which is 0.3 seconds
        /// when not given.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation) { Blend(animation, 1f); }
        public void Blend(string animation, float targetWeight)
        {
            AnimationState st = State(animation, true);
            if (!st.m_Enabled) { st.m_Enabled = true; st.time = 0f; }
            st.weight = targetWeight;
        }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        /// <summary>
        /// Returns the named state itself, whereas Unity returns a new duplicate state for the
        /// queued play.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            AnimationState st = State(animation, true);
            if (queue == QueueMode.PlayNow || !isPlaying) { Play(animation, mode); return st; }
            m_Queue.Add(animation);
            return st;
        }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
        public void Stop() { foreach (AnimationState s in m_States) { s.m_Enabled = false; s.time = 0f; } m_Queue.Clear(); }
        public void Stop(string name) { AnimationState s = State(name, false); if (s != null) { s.m_Enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = State(name, false); if (s != null) s.time = 0f; }
        public void Sample() { }
        public void SyncLayer(int layer) { }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }

        internal override bool HasEngineTick { get { return true; } }
        internal override void EngineEnable()
        {
            if (playAutomatically && clip != null && !isPlaying) Play(clip.GetName());
        }
        internal override void EngineTick()
        {
            float dt = Time.deltaTime;
            bool finishedAll = false, any = false;
            foreach (AnimationState s in m_States.ToArray())
            {
                if (!s.m_Enabled) continue;
                any = true;
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if (w == WrapMode.Loop || w == WrapMode.PingPong) continue;
                if (s.time >= s.length)
                {
                    if (w == WrapMode.ClampForever) { s.time = s.length; continue; }
                    s.m_Enabled = false;
                    s.time = 0f;
                }
            }
            finishedAll = any && !isPlaying;
            if ((finishedAll || !any) && m_Queue.Count > 0)
            {
                string next = m_Queue[0];
                m_Queue.RemoveAt(0);
                List<string> rest = new List<string>(m_Queue);
                Play(next);
                m_Queue.AddRange(rest);
            }
        }
    }
}
