/*
 * Builds the event collection list when the scene starts, with one prefab instance per enabled
 * event. Each instance is named after the event asset and initialized with its done status. Each
 * enabled event is worth 3 points and contributes its CompleteValue. The point total drives the
 * slider and percentage text the same way as in the character list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class ZukanItemCreator_Event : MonoBehaviour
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

            foreach (var ev in GameManager.Instance.EventDictionary.AllEvents)
            {
                if (!ev.Enabled)
                {
                    continue;
                }

                var doneEvent = GameManager.Instance.SaveData.DoneEvent(ev.EventID);
				// In debug mode with the all-open flag, all three done flags are set on the status
				// object before it is counted and passed to the item.
				if (GameManager.Instance.IsDebugMode && Background_ZukanSceneManager.Instance.Debug_AllOpen) {
					doneEvent.DoneEvent = true;
					doneEvent.DoneSelectionA = true;
					doneEvent.DoneSelectionB = true;
				}
                // Example: 4 enabled events with 7 points in all give 7/12, shown as 58%.
                countmax += 3;
                countAll += doneEvent.CompleteValue;

                var item = Instantiate(this.prefab, transform);
                item.name = ev.name;
                var initializer = item.GetComponent<ZukanItemInitializer_Event>();
                initializer.Initialize(ev, doneEvent);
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

        // Update is called once per frame
        void Update()
        {
        }
    }
}
