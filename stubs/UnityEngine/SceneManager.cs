// Stands in for the Unity engine (not rebuilt here): loading scenes by index.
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

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation { sceneIndex = sceneBuildIndex };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
