// Stand-in for UnityEngine.SkinnedMeshRenderer: draws a skinned mesh (nothing is drawn).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
