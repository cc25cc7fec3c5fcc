// Stands in for the Unity engine (not rebuilt here): the log, printed.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
