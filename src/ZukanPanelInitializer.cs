/*
 * Stretches the panel over its parent on Awake with unit scale and a bottom pivot, leaving 128
 * units below it and 72 above it. Example: a parent 1000 high gives a panel 800 high.
 */
using UnityEngine;

namespace naichilab
{
    public class ZukanPanelInitializer : MonoBehaviour
    {
        void Awake()
        {
            RectTransform rectTrans = GetComponent<RectTransform>();
            rectTrans.localScale = new Vector3(1, 1, 1);
            rectTrans.anchorMin = new Vector2(0, 0);
            rectTrans.anchorMax = new Vector2(1, 1);
            rectTrans.anchoredPosition = new Vector2(0, 128);
            rectTrans.sizeDelta = new Vector2(0, -200);
            rectTrans.pivot = new Vector2(0.5f, 0);
        }
    }
}
