using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Holds a serialized event reference; Start and Update do nothing.
    /// </summary>
    public class ZukanEventControl : MonoBehaviour {

        [SerializeField]
        private EventScriptableObject ev;

        // Use this for initialization
        void Start () {
        }
        
        // Update is called once per frame
        void Update () {
        }
    }
}
