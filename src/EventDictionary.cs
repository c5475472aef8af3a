using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Holds every event, enabled or not.
    /// </summary>
    public class EventDictionary : MonoBehaviour
    {
        [SerializeField]
        private List<EventScriptableObject> events = new List<EventScriptableObject>();

        public IEnumerable<EventScriptableObject> AllEvents
        {
            get { return this.events; }
        }
    }
}
