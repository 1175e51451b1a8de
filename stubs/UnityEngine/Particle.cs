// Stand-in for UnityEngine.Particle: one legacy particle.
namespace UnityEngine
{
    public struct Particle
    {
        public Vector3 position;
        public Vector3 velocity;
        public float energy;
        public float startEnergy;
        public float angularVelocity;
    }
}
