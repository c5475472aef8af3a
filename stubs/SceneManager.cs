// Stand-in for the Unity engine: scenes, which own the objects made in them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        internal int handle;

        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            var own = this.handle;
            return PlayerLoop.objects.Where(o => o.transform.parent == null && o.sceneHandle == own).ToArray();
        }
    }

    public static class SceneManager
    {
        private static readonly List<Scene> scenes = new List<Scene>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static int lastHandle;
        private static int buildingHandle;

        public static int sceneCount
        {
            get { return scenes.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return scenes[index];
        }

        /// <summary>
        /// Builds the scene at once through the builder the host registered for the name, or
        /// loads it empty.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var loaded in scenes.ToList())
                {
                    UnloadSceneAsync(loaded.name);
                }
            }
            var scene = new Scene { name = sceneName, handle = ++lastHandle };
            scenes.Add(scene);
            var outer = buildingHandle;
            buildingHandle = scene.handle;
            try
            {
                Action build;
                if (builders.TryGetValue(sceneName, out build))
                {
                    build();
                }
            }
            finally
            {
                buildingHandle = outer;
            }
        }

        /// <summary>
        /// Unloads at once; null for a scene that is not loaded.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                return null;
            }
            var scene = scenes[index];
            scenes.RemoveAt(index);
            PlayerLoop.DestroyScene(scene.GetRootGameObjects());
            return new AsyncOperation { isDone = true };
        }

        /// <summary>
        /// Stand-in only: the host registers how each scene is built.
        /// </summary>
        internal static void RegisterBuilder(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>
        /// The scene a new object belongs to: the one being built, else the first loaded.
        /// </summary>
        internal static int NewObjectScene()
        {
            return buildingHandle != 0 ? buildingHandle : scenes.Select(s => s.handle).FirstOrDefault();
        }

        internal static bool IsLoaded(int handle)
        {
            return handle != 0 && scenes.Any(s => s.handle == handle);
        }

        internal static void Reset()
        {
            scenes.Clear();
            buildingHandle = 0;
        }
    }
}
