// Stand-in for the Unity engine: assets, the animator and the yield instructions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    /// <summary>
    /// An image asset; the stand-in knows only its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// An animation state machine asset; the stand-in knows only its name.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
    }

    /// <summary>
    /// Keeps the triggers that are set until they are reset; the stand-in plays no animation.
    /// </summary>
    public class Animator : Behaviour
    {
        [NonSerialized]
        internal readonly SortedSet<string> triggers = new SortedSet<string>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetTrigger(string name)
        {
            this.triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            this.triggers.Remove(name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The handle StartCoroutine returns.
    /// </summary>
    public class Coroutine
    {
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
