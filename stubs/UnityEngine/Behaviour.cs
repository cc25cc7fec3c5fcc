// Stands in for the Unity engine (not rebuilt here): a component that can be enabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
