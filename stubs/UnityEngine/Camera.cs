// Stands in for the Unity engine (not rebuilt here): a camera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
