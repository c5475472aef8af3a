/*
 * When AutoStartGenerating is set, gives the shared orb generator a maximum of
 * OrbNumber(20,20,20,20) and starts its timer ticking every 0.1 seconds.
 */
using UnityEngine;

namespace naichilab
{
    public class Debug_OrbGenerate : MonoBehaviour
    {
        [SerializeField]
        bool AutoStartGenerating;

        void Start()
        {
            if( AutoStartGenerating )
            {
                GameManager.Instance.OrbGenerator.SetMaxOrbNumber(new OrbNumber(20,20,20,20));
                GameManager.Instance.OrbGenerateTimer.SetInterval(0.1f);
                // The generator is attached before generation is enabled.
                GameManager.Instance.OrbGenerateTimer.SetOrbGenerator(GameManager.Instance.OrbGenerator);
                GameManager.Instance.OrbGenerateTimer.EnableGenerating(AutoStartGenerating);
            }

        }
    }
}
