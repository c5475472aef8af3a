/*
 * Debug scene driver that feeds five sample pages to the serialized MessageWindow on start, and
 * logs a line whenever its page-changed or write-completed handler is invoked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    public class DebugMessageWindowSceneManager : MonoBehaviour
    {
        [SerializeField]
        MessageWindow messageWindow;

        // Start is called before the first frame update
        void Start()
        {
            List<string> list = new List<string>();
            list.Add("テキスト1つめです。あああああああああああああああああああ");
            list.Add("テキスト2つめです。いいいいいいいいいいいいいいいいいいい");
            list.Add("テキスト3つめです。ううううううううううううううううううう");
            list.Add("テキスト4つめです。えええええええええええええええええええ");
            list.Add("テキスト5つめです。おおおおおおおおおおおおおおおおおおお");
            // messageWindow must be assigned in the Inspector; otherwise this call throws a
            // NullReferenceException.
            messageWindow.WriteStart(list);
        }

        public void OnPageChanged()
        {
            Debug.Log("page changed");
        }

        public void OnTextWriteCompleted()
        {
            Debug.Log("comp");
        }

    }
}
