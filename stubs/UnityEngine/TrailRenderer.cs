// Stand-in for UnityEngine.TrailRenderer: draws a trail (nothing is drawn).
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
    }
}
