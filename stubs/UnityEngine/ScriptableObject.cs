// Stands in for the Unity engine (not rebuilt here): an asset.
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
}
