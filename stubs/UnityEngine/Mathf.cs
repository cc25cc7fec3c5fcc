// Stands in for the Unity engine (not rebuilt here): float maths.
namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public const float Deg2Rad = 0.01745329f;

        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
        public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

        public static float Repeat(float t, float length)
        {
            return Clamp(t - (float)System.Math.Floor(t / length) * length, 0, length);
        }

        /// <summary>
        /// The shortest turn from current to target, -180 to 180.
        /// </summary>
        public static float DeltaAngle(float current, float target)
        {
            float d = Repeat(target - current, 360);
            return d > 180 ? d - 360 : d;
        }
    }
}
