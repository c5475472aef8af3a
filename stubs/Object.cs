// Stand-in for the Unity engine: the base of every engine object, Instantiate and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Object
    {
        [NonSerialized]
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// A destroyed object compares equal to null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares by reference only here. Unity's Equals compares like ==, so in Unity a
        /// destroyed object equals null.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Gives just the name here, while Unity appends the type in parentheses.
            return name;
        }

        /// <summary>
        /// Deep copy of the object tree under parent. References into the copied tree point at the
        /// copies; Awake is sent to the copy's components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            PlayerLoop.Awaken(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, SceneManagement.SceneManager.NewObjectScene(), original.transform.GetType());
            copy.transform.SetParent(parent);
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                CloneTree(original.transform.GetChild(i).gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                // Copies every field not marked NonSerialized, including private fields without
                // SerializeField; Unity copies only serialized fields.
                foreach (var field in type.GetFields(flags).Where(f => (f.Attributes & FieldAttributes.NotSerialized) == 0))
                {
                    var value = field.GetValue(source);
                    if (value is Object reference && map.TryGetValue(reference, out var copied))
                    {
                        value = copied;
                    }
                    else if (value is UnityEvent unityEvent)
                    {
                        value = unityEvent.CopyFor(map);
                    }
                    field.SetValue(target, value);
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.LiveObjects()
                .SelectMany(o => o.components)
                .OfType<T>()
                .FirstOrDefault();
        }
    }
}
