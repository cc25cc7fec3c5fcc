// Stands in for the Unity engine (not rebuilt here): an asset, cameras and canvases.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var asset = new T();
            asset.name = typeof(T).Name;
            return asset;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
