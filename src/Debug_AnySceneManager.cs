/*
 * Debug entry point that can reset the world-serihu counters, then unloads every loaded scene
 * except Common and Debug_AnyScene. Once all the unloads have finished it switches to the Field
 * window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

namespace naichilab
{
    public class Debug_AnySceneManager : MonoBehaviour
    {

        [SerializeField]
        bool DebugWorldSerihu;

        /// <summary>
        /// An iterator property, so each Contains call below runs it again from the start.
        /// </summary>
        private IEnumerable<string> liveScenes
        {
            get
            {
                yield return "Common";
                yield return "Debug_AnyScene";
            }
        }

        void Start()
        {
            if (DebugWorldSerihu)
            {
                GameManager.Instance.SaveData.WorldSerihuLastNumber = 0;
                GameManager.Instance.SaveData.EventPlayCount = 70;
            }

            StartCoroutine(UnloadAdditionalScenes());
        }

        IEnumerator UnloadAdditionalScenes()
        {
            // Names are collected first because unloading changes the scene list that sceneCount
            // and GetSceneAt index into.
            var sceneCount = SceneManager.sceneCount;
            var activeSceneNames = new List<string>();
            for (var i = 0; i < sceneCount; ++i)
            {
                activeSceneNames.Add(SceneManager.GetSceneAt(i).name);
            } 
            var asyncOperations = new List<AsyncOperation>();
            foreach (var sceneName in from name in activeSceneNames where !(liveScenes.Contains(name)) select name)
            { 
                asyncOperations.Add(SceneManager.UnloadSceneAsync(sceneName));
            } 
            // Polls every 0.1 seconds until every unload is done; if nothing was unloaded, the
            // loop is skipped and ChangeWindow runs at once.
            while (asyncOperations.Any(ao => !ao.isDone))
            { 
                yield return new WaitForSeconds(0.1f);
            } 
            GameManager.Instance.SceneSwitcher.ChangeWindow(Windows.Field);
        }

    }
}
