// Stands in for the Unity engine (not rebuilt here): the app, its clock, screen, input and log.
// The start sets the input, the screen and the data folder.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath = ".";

        public static void Quit() { Debug.Log("application quits"); }
        public static void OpenURL(string url) { Debug.Log("open url: " + url); }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 768;
        public static int height = 1024;
    }

    public enum KeyCode
    {
        None,
        Escape,
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition;
        /// <summary>Set by the start: the pointer is held down.</summary>
        public static bool mouseHeld;
        /// <summary>Set by the start for one frame: the key pressed.</summary>
        public static KeyCode keyDown;

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
