// Stands in for the Unity engine (not rebuilt here): the screen size, set by the start.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 768;
        public static int height = 1024;
    }
}
