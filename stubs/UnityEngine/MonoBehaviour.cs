// Stands in for the Unity engine (not rebuilt here): the base of the game's scripts.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method of that name after the delay, on game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, null, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, null, time, repeatRate);
        }

        /// <summary>
        /// Stops every pending Invoke of this behaviour.
        /// </summary>
        public void CancelInvoke()
        {
            Engine.timers.RemoveAll(t => t.owner == this);
        }

        /// <summary>
        /// Runs to the first yield now, then one step a frame while the object is active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add(new Engine.Routine { owner = this, steps = routine });
            return new Coroutine();
        }
    }
}
