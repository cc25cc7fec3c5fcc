/*
 * ScriptableObject asset that stores a list of Path entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PathEditor
{
    public class PathsData :
    ScriptableObject
    {
        public List<Path> pathList = new List<Path>();

    }
}
