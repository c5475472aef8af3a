// Stand-in for the Unity engine: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            this.listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in this.listeners.ToList())
            {
                listener();
            }
        }

        /// <summary>
        /// A copy for Instantiate: listeners on copied objects call the copies.
        /// </summary>
        internal UnityEvent CopyFor(Dictionary<Object, Object> map)
        {
            // This copy carries over listeners added with AddListener, whereas Unity's Instantiate
            // copies only listeners set in the Inspector.
            var copy = new UnityEvent();
            foreach (var listener in this.listeners)
            {
                Object target;
                copy.listeners.Add(listener.Target is Object original && map.TryGetValue(original, out target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, listener.Method)
                    : listener);
            }
            return copy;
        }
    }
}
