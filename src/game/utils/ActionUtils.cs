/*
 * Extension methods that invoke an Action of zero to three arguments only when it is not null, so
 * an event with no subscribers can be raised without a separate check.
 */
using System;

namespace game.utils
{
    public static class ActionUtils
    {
        public static void SafeRaise(this Action action)
        {
            // The check and the call use the parameter, a copy of the reference, so another thread
            // clearing the field in between cannot make the call hit null.
            if (action != null)
            {
                action();
            }
        }

        public static void SafeRaise<T>(this Action<T> action, T arg)
        {
            if (action != null)
            {
                action(arg);
            }
        }

        public static void SafeRaise<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action != null)
            {
                action(arg1, arg2);
            }
        }

        public static void SafeRaise<T1, T2, T3>(this Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            if (action != null)
            {
                action(arg1, arg2, arg3);
            }
        }
    }
}
