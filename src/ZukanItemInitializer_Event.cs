/*
 * Fills one event collection item from the event asset and its done status. A done event shows its
 * field, title, description, thumbnail and both choice texts in the detected language. It then
 * colours each choice panel and shows its parameters only if that choice was taken, and picks the
 * lamp sprite from the two choice flags. An event not yet done gets a disabled button, a dimmed
 * collapse image, a placeholder field and title, empty texts and the empty lamp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class ZukanItemInitializer_Event : MonoBehaviour
    {
        [SerializeField]
        private Button EventTitleButton;

        [SerializeField]
        private Image CollapseImage;

        [SerializeField]
        private TextMeshProUGUI FieldNameText;

        [SerializeField]
        private TextMeshProUGUI TitleText;

        [SerializeField]
        private TextMeshProUGUI DescriptionText;

        [SerializeField]
        private Image Thumbnail;

        [SerializeField]
        private Image Lamp;

        [SerializeField]
        private Image SelectionAPanel;
        [SerializeField]
        private TextMeshProUGUI SelectionAText;
        [SerializeField]
        private TextMeshProUGUI SelectionAParamText;


        [SerializeField]
        private Image SelectionBPanel;
        [SerializeField]
        private TextMeshProUGUI SelectionBText;
        [SerializeField]
        private TextMeshProUGUI SelectionBParamText;

        [SerializeField]
        private Sprite LampEmptySprite;

        [SerializeField]
        private Sprite LampLeftSprite;
        [SerializeField]
        private Sprite LampRightSprite;
        [SerializeField]
        private Sprite LampAllSprite;

        public void Initialize(EventScriptableObject ev, EventDoneStatus st)
        {
            if (st.DoneEvent)
            {
                // Spaces are removed only from the message used in the Japanese branch; the
                // English message is used as it is.
                var msg = ev.Message.Replace(" ", string.Empty);

                this.EventTitleButton.interactable = true;
                this.FieldNameText.text = CharacterUtil.GetFieldName(ev.Field);
                this.TitleText.text = LanguageDetecter.IsJapanese ? ev.Title : ev.TitleEN;
                this.DescriptionText.text = LanguageDetecter.IsJapanese ? msg : ev.MessageEN;
                this.Thumbnail.sprite = ev.Thumbnail;

                if (LanguageDetecter.IsJapanese)
                {
                    // Line breaks are removed from the choice texts in either language.
                    SelectionAText.text = ev.SelectionA.Replace(Environment.NewLine, string.Empty);
                    SelectionBText.text = ev.SelectionB.Replace(Environment.NewLine, string.Empty);
                }
                else
                {
                    SelectionAText.text = ev.SelectionA_EN.Replace(Environment.NewLine, string.Empty);
                    SelectionBText.text = ev.SelectionB_EN.Replace(Environment.NewLine, string.Empty);
                }

                // The lamp is set in order: left for A, then right for B over it, then the all
                // sprite when both are taken. With neither choice taken, the lamp keeps whatever
                // sprite the prefab had.
                if (st.DoneSelectionA)
                {
                    this.SelectionAPanel.color = Constants.ColorPanelCyan;
                    this.SelectionAParamText.text = ev.GetStatusA().GetParamText();
                    this.Lamp.sprite = LampLeftSprite;
                }
                else
                {
                    this.SelectionAPanel.color = Constants.ButtonDisabledColor;
                    // Placeholder marks use full-width characters in the Japanese branch and ASCII
                    // ones otherwise.
                    this.SelectionAParamText.text = LanguageDetecter.IsJapanese ? "？？？" : "???";
                }

                if (st.DoneSelectionB)
                {
                    this.SelectionBPanel.color = Constants.ColorPanelCyan;
                    this.SelectionBParamText.text = ev.GetStatusB().GetParamText();
                    this.Lamp.sprite = LampRightSprite;
                }
                else
                {
                    this.SelectionBPanel.color = Constants.ButtonDisabledColor;
                    this.SelectionBParamText.text = LanguageDetecter.IsJapanese ? "？？？" : "???";
                }

                if (st.DoneSelectionA && st.DoneSelectionB)
                {
                    this.Lamp.sprite = LampAllSprite;
                }
            }
            else
            {
                // In this branch the parameter texts and panel colours are left as the prefab has
                // them.
                this.EventTitleButton.interactable = false;
                this.CollapseImage.color = Constants.ButtonDisabledColor2;
                this.FieldNameText.text = LanguageDetecter.IsJapanese ? "？？？" : "???";
                this.TitleText.text = LanguageDetecter.IsJapanese ? "？？？？？？？？" : "????????";
                this.DescriptionText.text = string.Empty;
                SelectionAText.text = string.Empty;
                SelectionBText.text = string.Empty;
                this.Lamp.sprite = this.LampEmptySprite;
            }
        }
    }
}
