// Stand-in for Unity's MonoBehaviour: the base of every script. Invoke by name on game time,
// coroutines (run by Engine.Step), print.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.sInvokes.RemoveAll(i => i.Owner == this && i.Name == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.sInvokes.Exists(i => i.Owner == this && i.Name == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!mGameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Engine.sCoroutines.Add(c);
            c.Advance();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.sCoroutines)
            {
                if (c.Owner == this && c.Runs(routine))
                {
                    c.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
