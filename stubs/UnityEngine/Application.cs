// Stands in for the Unity engine (not rebuilt here): the app: frame rate, data folder, quit and URLs (printed).
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath = ".";

        public static void Quit() { Debug.Log("application quits"); }
        public static void OpenURL(string url) { Debug.Log("open url: " + url); }
    }
}
