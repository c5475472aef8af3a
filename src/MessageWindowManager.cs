/*
 * Shows one message in the assigned MessageWindow as a one-page text.
 */
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    public class MessageWindowManager : MonoBehaviour
    {
        [SerializeField]
        private MessageWindow messageWindow;

        /// <summary>
        /// Writes one page.
        /// </summary>
        public void Write(string message)
        {
            // There is only one page, so the first Tap completes the text.
            this.messageWindow.WriteStart(new List<string>() { message });
        }
    }
}
