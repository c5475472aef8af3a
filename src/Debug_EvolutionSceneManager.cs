/*
 * Debug launcher for the evolution window. Depending on two Inspector flags it overwrites the
 * saved character id and randomizes the status, then waits two seconds and switches to
 * Windows.Evolution.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace naichilab
{
    public class Debug_EvolutionSceneManager : MonoBehaviour
    {

        [SerializeField]
        bool SetCharacterIdBeforeEvolution;

        [SerializeField]
        bool RandomizeStatusBeforeEvolution;

        [SerializeField]
        CharacterId BeforeEvolution = CharacterId.c11_Tamago;

        void Start()
        {
            if (SetCharacterIdBeforeEvolution)
            {
                GameManager.Instance.SaveData.CharacterId(BeforeEvolution);
            }

            // Runs after the optional id change, so the status ceiling comes from whichever
            // character is current at that point.
            if (RandomizeStatusBeforeEvolution)
            {
                RandomizeStatus();
            }
            StartCoroutine(nextScene());
        }


        IEnumerator nextScene()
        {
            yield return new WaitForSeconds(2f);

            GameManager.Instance.SceneSwitcher.ChangeWindow(Windows.Evolution);
        }

        /// <summary>
        /// Each value is drawn from 0 to the stage maximum inclusive, because the integer
        /// Random.Range excludes its upper bound; with a maximum of 4 the range is 0..4.
        /// </summary>
        void RandomizeStatus()
        {
            CharacterStatus currentStatus = GameManager.Instance.SaveData.CharacterStatus();
            CharacterScriptableObject currentCharacter = GameManager.Instance.CharacterScriptableObjectManager.GetCurrentCharacter();
            int maxValue = CharacterUtil.GetMaxStatus(currentCharacter.Stage);
            var newStatus = new CharacterStatus();
            foreach (CharacterStatusType type in System.Enum.GetValues(typeof(CharacterStatusType)))
            {
                newStatus.SetValue(type, UnityEngine.Random.Range(0, maxValue + 1));
            }
            // Passes target minus current as an offset rather than the target itself; for example,
            // a current 2 and a target 5 give +3.
            ChangeStatus(newStatus - currentStatus);
        }

        void ChangeStatus(CharacterStatus offset)
        {
            GameManager.Instance.CharacterManager.ChangeParameter(offset);
        }
    }
}
