// Stand-in for UnityEngine.ParticleSystem: a particle system's settings (no particles are made).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
        }

        public float duration = 5f;
        public bool enableEmission = true;
        public float startSize = 1f;
        public float startRotation;
    }
}
