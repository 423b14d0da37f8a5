/*
 * Invokes a callback or event only when it is there: a null delegate or event is skipped. In the
 * global namespace, as scripts outside LorvaTor (ButtonBehaviour) use it too.
 */
using System;
using UnityEngine.Events;

public static class DelegateExtensions
{
    public static void InvokeSafe(this Action i_Action)
    {
        if (i_Action != null)
            i_Action();
    }

    public static void InvokeSafe<T>(this Action<T> i_Action, T i_Arg)
    {
        if (i_Action != null)
            i_Action(i_Arg);
    }

    public static void InvokeSafe(this UnityAction i_Action)
    {
        if (i_Action != null)
            i_Action();
    }

    public static void InvokeSafe(this UnityEvent i_Event)
    {
        if (i_Event != null)
            i_Event.Invoke();
    }
}
