// Stand-in for UnityEngine.AnimationState: the play settings of one clip of an Animation.
namespace UnityEngine
{
    public sealed class AnimationState : TrackedReference
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; }

        public AnimationClip clip { get; private set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public float length { get { return clip.length; } }
    }
}
