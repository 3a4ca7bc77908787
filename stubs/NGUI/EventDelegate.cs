// Stand-in for NGUI's EventDelegate: a callback, or a method named on a target script (found by
// reflection on any access level, no arguments); Execute runs a list of them in order.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Serializable, as in the plug-in, so a copied object's delegates call the copy's own script.
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    MonoBehaviour mTarget;
    MethodInfo mMethod;
    Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        if (target == null) return;
        mTarget = target;
        // The most derived declaration wins, so overrides and private methods of base classes
        // are both found.
        for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
        {
            mMethod = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        }
        if (mMethod == null || mMethod.ReturnType != typeof(void))
        {
            mMethod = null;
            Debug.LogError("EventDelegate: no method " + target.GetType().Name + "." + methodName + "()");
        }
    }

    public void Execute()
    {
        Callback call = mCallback;
        if (call == null && mMethod != null && mTarget != null)
        {
            call = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, mMethod);
        }
        // A callback whose script has been destroyed is skipped.
        if (call == null || (call.Target is UnityEngine.Object owner && owner == null)) return;
        call();
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null) list[i].Execute();
        }
    }
}
