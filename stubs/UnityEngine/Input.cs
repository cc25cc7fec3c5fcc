// Stands in for the Unity engine (not rebuilt here): input, set by the start.
namespace UnityEngine
{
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
}
