// Stand-in for Unity's legacy Animation: clips and their states, played in time by the frame loop (nothing is posed).
// A placeholder model has no clips, so playing a clip it does not hold does nothing and returns false, as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public class AnimationClip : Object
    {
        public float frameRate = 30f;
        public WrapMode wrapMode;
        internal float m_Length;

        public float length
        {
            get { return m_Length; }
        }
    }

    public class TrackedReference
    {
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation m_Owner;
        internal AnimationClip m_Clip;
        internal string m_Name;
        internal WrapMode m_WrapMode;

        public bool enabled;
        public float time;

        public string name
        {
            get { return m_Name; }
        }

        public float length
        {
            get { return m_Clip.length; }
        }

        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set { m_WrapMode = value; }
        }

        internal bool Loops
        {
            get
            {
                WrapMode w = m_WrapMode != WrapMode.Default ? m_WrapMode : m_Owner.wrapMode;
                return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        readonly List<string> m_Queue = new List<string>();
        WrapMode m_WrapMode;

        public AnimationClip clip;

        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set
            {
                m_WrapMode = value;
                foreach (AnimationState s in m_States)
                {
                    s.m_WrapMode = value;
                }
            }
        }

        public AnimationState this[string name]
        {
            get { return m_States.Find(s => s.m_Name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return m_States.ToArray().GetEnumerator();
        }

        public bool isPlaying
        {
            get { return m_States.Exists(s => s.enabled); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s == null ? null : s.m_Clip;
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
        {
            AddClip(clip, newName, firstFrame, lastFrame, false);
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
        {
            if (clip == null)
            {
                Debug.LogError("AddClip: the clip is null");
                return;
            }
            AnimationClip part = new AnimationClip();
            part.name = newName;
            part.frameRate = clip.frameRate;
            part.wrapMode = clip.wrapMode;
            part.m_Length = Mathf.Max(0, lastFrame - firstFrame + (addLoopFrame ? 1 : 0)) / clip.frameRate;
            AddState(part, newName);
        }

        void AddState(AnimationClip clip, string name)
        {
            AnimationState s = this[name];
            if (s == null)
            {
                s = new AnimationState();
                s.m_Owner = this;
                s.m_Name = name;
                m_States.Add(s);
            }
            s.m_Clip = clip;
            s.m_WrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_WrapMode;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                return false;
            }
            foreach (AnimationState other in m_States)
            {
                // Every state here is on layer 0, so StopSameLayer stops the others too.
                if (other != s)
                {
                    other.enabled = false;
                    other.time = 0f;
                }
            }
            s.enabled = true;
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        /// <summary>
        /// The queued play is the named state itself; Unity makes a copy of the state for the
        /// queued play and returns that copy, so the original stays free to play.
        /// </summary>
        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                return null;
            }
            if (isPlaying)
            {
                m_Queue.Add(animation);
            }
            else
            {
                Play(animation);
            }
            return s;
        }

        /// <summary>
        /// No fade happens here either; the queued clip simply starts when the others have stopped.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation)
        {
            return PlayQueued(animation);
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States)
            {
                s.enabled = false;
                s.time = 0f;
            }
            m_Queue.Clear();
        }

        public void Rewind()
        {
            foreach (AnimationState s in m_States)
            {
                s.time = 0f;
            }
        }

        public void Rewind(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.time = 0f;
            }
        }

        void Update()
        {
            foreach (AnimationState s in m_States)
            {
                if (!s.enabled)
                {
                    continue;
                }
                s.time += Time.deltaTime;
                if (s.time >= s.length && !s.Loops)
                {
                    s.enabled = false;
                    s.time = 0f;
                }
            }
            if (m_Queue.Count > 0 && !isPlaying)
            {
                string next = m_Queue[0];
                m_Queue.RemoveAt(0);
                Play(next);
            }
        }
    }
}
