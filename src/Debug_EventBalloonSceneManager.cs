/*
 * Debug scene that shows the character, then after one second writes a message and shows a random
 * event balloon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace naichilab
{
    public class Debug_EventBalloonSceneManager : SingletonMonoBehaviour<Debug_EventBalloonSceneManager>
    {
        public EventBalloons eventBalloons;

        int count = 10;
        
        // Start is called before the first frame update
        void Start()
        {
            GameManager.Instance.CharacterManager.ShowCharacter();
            // Invoke looks the method up by name, so renaming Initialize silently stops it from
            // running.
            Invoke("Initialize", 1f);
        }

        private void Initialize()
        {
            GameManager.Instance.MessageWindowManager.Write("イベントバルーンのデバッグシーンです。");
            eventBalloons.ShowRandomBalloon();
        }
    }
}
