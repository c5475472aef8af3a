using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace naichilab
{
    /// <summary>
    /// Shows pages of text one at a time; each tap on its button turns to the next page.
    /// </summary>
    public class MessageWindow : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI text;

        [SerializeField]
        private UnityEvent onPageChanged = new UnityEvent();

        [SerializeField]
        private UnityEvent onTextWriteCompleted = new UnityEvent();

        private List<string> pages;

        private int pageIndex;

        public void WriteStart(List<string> pages)
        {
            this.pages = pages;
            this.pageIndex = 0;
            this.text.text = pages.Count > 0 ? pages[0] : string.Empty;
        }

        /// <summary>
        /// Called by the window's button: the next page, or the end on the last one.
        /// </summary>
        public void Tap()
        {
            if (this.pages == null)
            {
                return;
            }
            if (this.pageIndex + 1 < this.pages.Count)
            {
                this.pageIndex++;
                this.text.text = this.pages[this.pageIndex];
                this.onPageChanged.Invoke();
            }
            else
            {
                this.pages = null;
                this.onTextWriteCompleted.Invoke();
            }
        }
    }
}
