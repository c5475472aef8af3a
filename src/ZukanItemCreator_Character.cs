/*
 * Builds the character collection list when the scene starts. It creates one prefab instance per
 * CharacterId value, names it after the id, and initializes it with the character data and whether
 * the save data marks that character found. In debug mode with the all-open flag, every character
 * counts as found. The found count then drives the completion slider and the percentage text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class ZukanItemCreator_Character : MonoBehaviour
    {
        [SerializeField]
        private Slider CompleteRatioSlider;

        [SerializeField]
        private TextMeshProUGUI CompleteRatioText;

        [SerializeField]
        private GameObject prefab;

        // Use this for initialization
        void Start()
        {
            var countAll = 0;
            var countmax = 0;

            foreach (CharacterId cid in System.Enum.GetValues(typeof(CharacterId)))
            {
                var chara = GameManager.Instance.CharacterScriptableObjectManager.Get(cid);
                var item = Instantiate(this.prefab, transform);
                item.name = cid.ToString();
                var initializer = item.GetComponent<ZukanItemInitializer_Character>();
                var found = GameManager.Instance.SaveData.CharacterFound(cid);
				if (GameManager.Instance.IsDebugMode && Background_ZukanSceneManager.Instance.Debug_AllOpen) {
					found = true;
				}
                initializer.Initialize(chara, found);

                if (found)
                {
                    countAll++;
                }
                countmax++;
            }

            // The slider takes the raw ratio. The text shows a floored percentage that never reads
            // 0 when some are found or 100 when some are missing. Example: 1 of 150 gives 0.667%,
            // which floors to 0 and is shown as 1%.
            var ratio = (float)countAll / countmax;
            var ratioInt = (int)Mathf.Floor(ratio * 100);

            if (ratioInt == 0 && countAll > 0)
            {
                ratioInt = 1;
            }
            if (ratioInt == 100 && countAll != countmax)
            {
                ratioInt = 99;
            }

            this.CompleteRatioSlider.value = ratio;
            this.CompleteRatioText.text = string.Format("{0}%", ratioInt);

            MyLogger.Log(string.Format("{0}/{1} = {2} = {3}%", countAll, countmax, ratio, ratioInt));

        }

    }
}
