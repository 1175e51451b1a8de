// Stand-in for UnityEngine.Animation: named clips and which one plays (nothing moves).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing advances here, so isPlaying stays true until Stop, unlike Unity, where it turns
    /// false once a non-looping clip ends.
    /// </summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        public AnimationClip clip;
        public AnimationCullingType cullingType;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return m_States.TryGetValue(name ?? "", out s) ? s : null;
            }
        }

        string m_Playing;

        public bool isPlaying { get { return m_Playing != null; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            m_States[newName] = new AnimationState(clip);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public bool Play()
        {
            if (clip == null) return false;
            m_Playing = clip.name;
            return true;
        }

        public bool Play(string animation)
        {
            if (this[animation] == null) return false;
            m_Playing = animation;
            return true;
        }

        public void Stop() { m_Playing = null; }
    }
}
