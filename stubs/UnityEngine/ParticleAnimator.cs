// Stand-in for UnityEngine.ParticleAnimator: legacy particle motion settings.
namespace UnityEngine
{
    public class ParticleAnimator : Component
    {
        public bool autodestruct;
        public Vector3 force;
        public Vector3 rndForce;
    }
}
