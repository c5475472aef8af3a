/*
 * Drives an OrbGenerator from the frame loop. After SetOrbGenerator and EnableGenerating(true),
 * Update adds frame time and calls Generate each time a full interval has passed.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// While enabled, has its generator generate once per interval.
    /// </summary>
    public class OrbGenerateTimer : MonoBehaviour
    {
        private float interval = 1f;

        private OrbGenerator generator;

        private bool generating;

        private float elapsed;

        public void SetInterval(float interval)
        {
            this.interval = interval;
        }

        public void SetOrbGenerator(OrbGenerator generator)
        {
            this.generator = generator;
        }

        public void EnableGenerating(bool enable)
        {
            this.generating = enable;
            // Restarting from zero means that switching on waits a full interval before the first
            // orb.
            this.elapsed = 0;
        }

        void Update()
        {
            if (!this.generating || this.generator == null)
            {
                return;
            }
            this.elapsed += Time.deltaTime;
            if (this.elapsed >= this.interval)
            {
                // Subtracting keeps the overshoot: with interval 1 and elapsed 1.3, 0.3 carries
                // over. Only one orb comes per frame, even after a long frame.
                this.elapsed -= this.interval;
                this.generator.Generate();
            }
        }
    }
}
