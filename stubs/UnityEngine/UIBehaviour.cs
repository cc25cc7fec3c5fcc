// Stands in for the Unity engine (not rebuilt here): the base of UI components.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnDidApplyAnimationProperties() { }
    }
}
