using System.Collections.Generic;
using UnityEngine;

namespace PathEditor
{
    /// <summary>
    /// One path of the path asset: its points in order.
    /// </summary>
    [System.Serializable]
    public class Path
    {
        public List<Vector2> points = new List<Vector2>();
    }
}
