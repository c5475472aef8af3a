using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Shows the character and changes its saved status.
    /// </summary>
    public class CharacterManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject character;

        public void ShowCharacter()
        {
            this.character.SetActive(true);
        }

        /// <summary>
        /// Saves the saved status plus offset, kept in the range of the current form's stage.
        /// </summary>
        public void ChangeParameter(CharacterStatus offset)
        {
            var stage = GameManager.Instance.CharacterScriptableObjectManager.GetCurrentCharacter().Stage;
            var status = CharacterUtil.CorrectStatusRange(stage, GameManager.Instance.SaveData.CharacterStatus() + offset);
            GameManager.Instance.SaveData.CharacterStatus(status);
            MyLogger.Log("CharacterManager.ChangeParameter " + status.GetParamText());
        }
    }
}
