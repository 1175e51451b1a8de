// Stand-in for UnityEngine.ParticleSystemRenderer: draws a particle system (nothing is drawn).
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer
    {
    }
}
