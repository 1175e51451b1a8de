// Stand-in for UnityEngine.LightmapSettings: the scene's lightmaps (none unless set).
namespace UnityEngine
{
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
}
