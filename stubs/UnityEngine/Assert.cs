// Stands in for the Unity engine (not rebuilt here): the assertions, imported and not called.
using System;

namespace UnityEngine.Assertions
{
    /// <summary>Imported by FlagCtrl, nothing called.</summary>
    internal class Assert { }
}
