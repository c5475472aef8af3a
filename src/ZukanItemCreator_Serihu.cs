/*
 * Builds the line collection list when the scene starts. Only lines whose number is at or below
 * the saved last line number get an item, unless debug mode with the all-open flag shows them all.
 * Every line counts toward the maximum. The shown count over all lines drives the slider and the
 * percentage text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace naichilab
{
    public class ZukanItemCreator_Serihu : MonoBehaviour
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

            var lastDoneNumber = GameManager.Instance.SaveData.WorldSerihuLastNumber;

            foreach (var serihu in GameManager.Instance.WorldSerihuDictionaty.GetAllSerihu())
            {
				// Example: a last number of 5 out of 17 lines creates items 1 to 5 and gives 5/17,
				// shown as 29%.
				if ((GameManager.Instance.IsDebugMode && Background_ZukanSceneManager.Instance.Debug_AllOpen) || (serihu.No <= lastDoneNumber)) {
					var item = Instantiate(this.prefab, transform);
					item.name = serihu.No.ToString();
					var initializer = item.GetComponent<ZukanItemInitializer_Serihu>();
					initializer.Initialize(serihu.No, serihu.TextList);
					countAll++;
				}
                countmax++;
            }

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
