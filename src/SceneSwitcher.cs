using UnityEngine;
using UnityEngine.SceneManagement;

namespace naichilab
{
    /// <summary>
    /// Loads the window scenes beside the Common scene, one window at a time.
    /// </summary>
    public class SceneSwitcher : MonoBehaviour
    {
        private string currentWindow;

        /// <summary>
        /// Loads the scene named after the window additively and unloads the window it replaces.
        /// </summary>
        public void ChangeWindow(Windows window)
        {
            MyLogger.Log("SceneSwitcher.ChangeWindow " + window);
            if (this.currentWindow != null)
            {
                SceneManager.UnloadSceneAsync(this.currentWindow);
            }
            this.currentWindow = window.ToString();
            SceneManager.LoadScene(this.currentWindow, LoadSceneMode.Additive);
        }
    }
}
