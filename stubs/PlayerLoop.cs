// Stand-in for the Unity engine: the player loop that drives the components of loaded scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only. Frame runs one frame: Awake for every new active component, then Start, then
    /// Update, then due Invokes and coroutines; then time moves on by Time.deltaTime.
    /// </summary>
    internal static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public double ResumeAt;
            public int ResumeFrame;
            public string Method;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Routine> invokes = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;

        /// <summary>
        /// Objects of loaded scenes that are active in the hierarchy.
        /// </summary>
        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy && SceneManager.IsLoaded(o.SceneHandle)).ToList();
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            return LiveObjects().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        internal static void Frame()
        {
            foreach (var behaviour in LiveBehaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in LiveBehaviours().Where(b => b.awoken && !b.started && b.enabled))
            {
                if (!behaviour.gameObject.activeInHierarchy || behaviour.destroyed)
                {
                    continue;
                }
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in LiveBehaviours().Where(b => b.started && b.enabled))
            {
                if (behaviour.gameObject.activeInHierarchy && !behaviour.destroyed)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var invoke in invokes.Where(Due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.Owner.destroyed)
                {
                    Call(invoke.Owner, invoke.Method);
                }
            }
            routines.RemoveAll(r => r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy);
            foreach (var routine in routines.Where(Due).ToList())
            {
                routines.Remove(routine);
                Advance(routine);
            }
            frame++;
            Time.Advance();
        }

        /// <summary>
        /// Runs frames until seconds of game time have passed.
        /// </summary>
        internal static void Run(float seconds)
        {
            double end = Time.timeAsDouble + seconds - 1e-6;
            while (Time.timeAsDouble < end)
            {
                Frame();
            }
        }

        /// <summary>
        /// Clears objects, scenes, time, coroutines and prefs, for tests.
        /// </summary>
        internal static void Reset()
        {
            foreach (var gameObject in objects)
            {
                MarkDestroyed(gameObject);
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            frame = 0;
            Time.Reset();
            SceneManager.Reset();
            PlayerPrefs.Clear();
        }

        private static bool Due(Routine routine)
        {
            return frame >= routine.ResumeFrame && Time.timeAsDouble >= routine.ResumeAt - 1e-6;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Advance(new Routine { Owner = owner, Body = body });
            return new Coroutine();
        }

        /// <summary>
        /// Runs the routine to its next yield and schedules it: after WaitForSeconds, or next frame.
        /// </summary>
        private static void Advance(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                return;
            }
            var wait = routine.Body.Current as WaitForSeconds;
            routine.ResumeAt = Time.timeAsDouble + (wait != null ? wait.seconds : 0);
            routine.ResumeFrame = frame + 1;
            routines.Add(routine);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Routine { Owner = owner, Method = method, ResumeAt = Time.timeAsDouble + delay, ResumeFrame = frame + 1 });
        }

        /// <summary>
        /// Sends Awake to the components of a new copy that sits in a loaded scene.
        /// </summary>
        internal static void Awaken(GameObject copy)
        {
            if (!SceneManager.IsLoaded(copy.SceneHandle))
            {
                return;
            }
            foreach (var behaviour in LiveBehaviours().Where(b => !b.awoken && IsUnder(b.transform, copy.transform)))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        private static bool IsUnder(Transform transform, Transform root)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }

        internal static void SendOnDisable(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.awoken))
            {
                Call(behaviour, "OnDisable");
            }
            foreach (var child in gameObject.transform.children.Where(c => c.gameObject.activeSelf))
            {
                SendOnDisable(child.gameObject);
            }
        }

        /// <summary>
        /// Destroys the root objects of a scene that is being unloaded, with their children.
        /// </summary>
        internal static void DestroyScene(GameObject[] roots)
        {
            foreach (var gameObject in roots)
            {
                if (gameObject.activeSelf)
                {
                    SendOnDisable(gameObject);
                }
                MarkDestroyed(gameObject);
            }
            objects.RemoveAll(o => o.destroyed);
        }

        private static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (var child in gameObject.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a lifecycle or invoked method, public or private, declared on the type or a base
        /// type. An exception is logged and the loop goes on, as in the engine.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, string name)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
