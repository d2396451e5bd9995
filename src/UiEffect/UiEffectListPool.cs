/*
 * Shares one pool of lists per element type. The pool is built with an action that empties a list,
 * so recycled lists come back cleared.
 */
using System.Collections.Generic;

using UnityEngine.Events;

namespace UiEffect
{
    public static class UiEffectListPool<T>
    {
        private static readonly UiEffectObjectPool<List<T>> s_ListPool = new UiEffectObjectPool<List<T>>(null, l => l.Clear());
        
        public static List<T> Get()
        {
            return s_ListPool.Get();
        }

        public static void Release(List<T> toRelease)
        {
            s_ListPool.Release(toRelease);
        }
    }
}
