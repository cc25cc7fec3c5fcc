// Stands in for the Unity engine (not rebuilt here): the quality settings.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }
}
