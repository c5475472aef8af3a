using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Instance is the scene's one T, found on first use and again once it is destroyed.
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        MyLogger.LogError(typeof(T).Name + " is not in the scene.");
                    }
                }
                return instance;
            }
        }
    }
}
