// Stands in for the Unity engine (not rebuilt here): a scene load.
namespace UnityEngine
{
    /// <summary>
    /// A scene load: progress stops at exactly 0.9 while activation is held off.
    /// </summary>
    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }
}
