// Stands in for the Unity engine (not rebuilt here): a UI canvas.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
