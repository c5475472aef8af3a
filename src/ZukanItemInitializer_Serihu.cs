/*
 * Fills one line collection item with its number and joined text, then sizes its layout element by
 * the number of lines in that text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class ZukanItemInitializer_Serihu : MonoBehaviour
    {

        [SerializeField]
        private LayoutElement LayoutElement;

        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private TextMeshProUGUI text;

        public void Initialize(int messageNo, IEnumerable<string> messages)
        {
            this.title.text = string.Format("No. {0}", messageNo);
            var message = string.Join(Environment.NewLine, messages.ToArray());
            this.text.text = message;
            var lineNum = this.CountLines(message);
            // Example: a three-line text gives a height of 85 + 35 * 3 = 190.
            this.LayoutElement.preferredHeight = 85 + 35 * lineNum;
        }

        /// <returns>The lines.</returns>
        /// <param name="txt">Text.</param>
        private int CountLines(string txt)
        {
            // ReadLine consumes a trailing line break, so a text that ends in one counts no extra
            // empty line. An empty text counts 0, which gives a height of 85.
            var count = 0;
            using (var sr = new System.IO.StringReader(txt))
            {
                while (sr.Peek() > -1)
                {
                    sr.ReadLine();
                    count++;
                }
            }
            return count;
        }
    }
}
