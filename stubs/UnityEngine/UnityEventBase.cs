// Stands in for the Unity engine (not rebuilt here): the base of events.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal List<System.Delegate> calls = new List<System.Delegate>();

        internal UnityEventBase Copy()
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = new List<System.Delegate>(calls);
            return copy;
        }
    }
}
