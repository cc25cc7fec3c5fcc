// Stands in for the Unity engine (not rebuilt here): game time, one frame at a time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }
}
