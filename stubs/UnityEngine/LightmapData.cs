// Stand-in for UnityEngine.LightmapData: one lightmap's textures.
namespace UnityEngine
{
    public sealed class LightmapData
    {
        public Texture2D lightmapFar;
    }
}
