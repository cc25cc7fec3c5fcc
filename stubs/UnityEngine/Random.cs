// Stands in for the Unity engine (not rebuilt here): chance.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) { return source.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }
}
