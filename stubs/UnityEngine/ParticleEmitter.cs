// Stand-in for UnityEngine.ParticleEmitter: a legacy particle emitter's settings (no particles are made).
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        Particle[] m_Particles = new Particle[0];

        public bool emit = true;
        public float minSize = 0.1f;
        public float maxSize = 0.1f;
        public float minEnergy = 3f;
        public float maxEnergy = 3f;
        public Vector3 worldVelocity;
        public Vector3 localVelocity;
        public Vector3 rndVelocity;
        public float emitterVelocityScale = 0.05f;
        public bool useWorldSpace = true;

        public Particle[] particles { get { return (Particle[])m_Particles.Clone(); } set { m_Particles = value ?? new Particle[0]; } }
    }
}
