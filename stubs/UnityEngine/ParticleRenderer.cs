// Stand-in for UnityEngine.ParticleRenderer: draws legacy particles (nothing is drawn).
namespace UnityEngine
{
    public class ParticleRenderer : Renderer
    {
    }
}
