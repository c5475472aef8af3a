using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    public class EventBalloons : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> balloons = new List<GameObject>();

        /// <summary>
        /// Shows one balloon picked at random and hides the others.
        /// </summary>
        public void ShowRandomBalloon()
        {
            int picked = Random.Range(0, this.balloons.Count);
            for (int i = 0; i < this.balloons.Count; i++)
            {
                this.balloons[i].SetActive(i == picked);
            }
        }
    }
}
