/*
 * Wraps Unity's Debug logging so that game code logs through one static class.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// The game's log, written through Debug.
    /// </summary>
    public static class MyLogger
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Formats with string.Format first, so a format that names an argument missing from args
        /// throws before anything is logged.
        /// </summary>
        public static void Log(string format, params object[] args)
        {
            Debug.Log(string.Format(format, args));
        }

        public static void LogWarning(string message)
        {
            Debug.LogWarning(message);
        }

        public static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
