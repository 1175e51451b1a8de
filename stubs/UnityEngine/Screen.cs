// Stand-in for UnityEngine.Screen: the size of a phone screen in landscape.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static float dpi { get { return 320f; } }
        public static bool fullScreen { get; set; } = true;
    }
}
