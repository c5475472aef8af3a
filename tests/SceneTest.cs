using System;
using System.Globalization;
using System.IO;
using System.Linq;
using naichilab.Example;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace naichilab.Tests
{
    /// <summary>
    /// Resets the engine stand-in before each test and starts scenes through the example's host.
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            PlayerLoop.Reset();
            CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
        }

        protected static GameManager Game
        {
            get { return GameManager.Instance; }
        }

        /// <summary>
        /// Loads Common and the scenes, sets inspector values and runs the first frame.
        /// </summary>
        protected static void Start(string[] scenes, params string[] settings)
        {
            Host.Start(scenes);
            foreach (var setting in settings)
            {
                Assert.NotEqual(0, Host.SetField(setting.Split('=')[0], setting.Split('=')[1]));
            }
            Host.Frame();
        }

        protected static void Start(string scene = "Common")
        {
            Start(new[] { scene });
        }

        /// <summary>
        /// The component of the named object, or of its descendant of that name.
        /// </summary>
        protected static T Part<T>(string objectName, string partName = null)
        {
            var found = Host.Find(objectName);
            return partName == null ? found.GetComponent<T>() : Descendant(found.transform, partName).GetComponent<T>();
        }

        protected static string Text(string objectName, string partName = null)
        {
            return Part<TextMeshProUGUI>(objectName, partName).text;
        }

        private static Transform Descendant(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                var found = child.name == name ? child : Descendant(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// What the action writes to the log.
        /// </summary>
        protected static string Log(Action action)
        {
            var original = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return log.ToString();
        }

        protected static int Count(string text, string part)
        {
            return text.Split('\n').Count(l => l.Trim() == part);
        }
    }
}
