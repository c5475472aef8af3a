using System.Linq;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Adds orbs as child objects, each kind up to its cap.
    /// </summary>
    public class OrbGenerator : MonoBehaviour
    {
        private OrbNumber maxOrbNumber = new OrbNumber(0, 0, 0, 0);

        private int[] orbCounts = new int[OrbNumber.KindCount];

        public void SetMaxOrbNumber(OrbNumber max)
        {
            this.maxOrbNumber = max;
        }

        /// <summary>
        /// Adds one orb of a kind picked at random among those under the cap; none when all are full.
        /// </summary>
        public void Generate()
        {
            var open = Enumerable.Range(0, OrbNumber.KindCount).Where(k => this.orbCounts[k] < this.maxOrbNumber.Get(k)).ToList();
            if (open.Count == 0)
            {
                return;
            }
            int kind = open[Random.Range(0, open.Count)];
            this.orbCounts[kind]++;
            var orb = new GameObject("Orb" + (kind + 1));
            orb.transform.SetParent(transform);
        }
    }
}
