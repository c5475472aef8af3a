using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace naichilab
{
    public class FrontUIManager : MonoBehaviour
    {
        [SerializeField]
        private MessageWindow messageWindow;

        /// <summary>
        /// Writes the next story line and counts it as seen; lines come in order, so the last seen
        /// number goes up by one.
        /// </summary>
        public void StartWorldSerihu(IEnumerable<string> lines)
        {
            this.messageWindow.WriteStart(lines.ToList());
            GameManager.Instance.SaveData.WorldSerihuLastNumber += 1;
        }
    }
}
