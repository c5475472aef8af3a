/*
 * Fills one character collection item. A found character shows its name, description, animator and
 * the full lamp. Otherwise placeholder marks replace the name and description, the Image on the
 * animator object is turned off, and the lamp is empty. The title button is made interactable and
 * the condition text is set in both cases, so conditions stay readable for characters not yet
 * found.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class ZukanItemInitializer_Character : MonoBehaviour
    {
        [SerializeField]
        private Button TitleButton;

        [SerializeField]
        private Image Lamp;

        [SerializeField]
        private Image CollapseImage;

        [SerializeField]
        private TextMeshProUGUI CharacterNameText;

        [SerializeField]
        private TextMeshProUGUI CharacterDescriptionText;

        [SerializeField]
        private CharacterAnimatorControllerManager CharacterAnimatorControllerManager;

        [SerializeField]
        private Image ConditionPanel;

        [SerializeField]
        private TextMeshProUGUI ConditionText;

        [SerializeField]
        private Sprite LampEmptySprite;

        [SerializeField]
        private Sprite LampFullSprite;




        public void Initialize(CharacterScriptableObject chara, bool found)
        {
            this.TitleButton.interactable = true;

            if (found)
            {
                this.CharacterNameText.text = chara.GetCharacterName();
                this.CharacterDescriptionText.text = chara.GetDescription();
                // The animator controller is set only for found characters; characters not yet
                // found keep the prefab's default and have their image hidden in the else branch.
                this.CharacterAnimatorControllerManager.SetAnimatorController(chara.Id);
                this.Lamp.sprite = this.LampFullSprite;
				Debug.Log ("ここは？!!!!!!");
            }
            else
            {
                this.CharacterNameText.text = LanguageDetecter.IsJapanese ? "？？？" : "???";
                this.CharacterDescriptionText.text = LanguageDetecter.IsJapanese ? "？？？？？" : "?????";
                // アニメーションOFF。画像OFF
                this.CharacterAnimatorControllerManager.gameObject.GetComponent<Image>().enabled = false;
                this.Lamp.sprite = this.LampEmptySprite;
            }

            this.ConditionText.text = chara.GetConditions();

        }
    }
}
