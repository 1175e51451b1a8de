// Stand-in for UnityEngine.AnimationClip: an animation (no keys); its length in seconds.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }
}
