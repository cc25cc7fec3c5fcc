// Stands in for the Unity engine (not rebuilt here): loading scenes by index.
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
