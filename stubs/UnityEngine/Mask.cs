// Stands in for the Unity engine (not rebuilt here): a UI mask.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Mask : UIBehaviour { }
}
