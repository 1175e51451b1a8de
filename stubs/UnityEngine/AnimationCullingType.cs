// Stand-in for UnityEngine.AnimationCullingType: when an off-screen animation still plays.
namespace UnityEngine
{
    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1,
    }
}
