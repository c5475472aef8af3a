/*
 * Gives game code one shared way to reach save data and the other managers. The singleton Instance
 * holds one SaveData for the session. Each manager property looks up that component on this same
 * GameObject when it is read, so callers such as FrontUIManager reach everything through
 * GameManager.Instance.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Sits on the Common scene's GameManager object; the managers are components of that object.
    /// </summary>
    public class GameManager : SingletonMonoBehaviour<GameManager>
    {
        public bool IsDebugMode;

        public bool IsDemoModeForExhibition;

        public bool IsDemoModeForDebug;

        /// <summary>
        /// Made with the object. SaveData keeps no fields and reads and writes PlayerPrefs
        /// directly, so this one instance is enough.
        /// </summary>
        private SaveData saveData = new SaveData();

        public SaveData SaveData { get { return this.saveData; } }

        /// <summary>
        /// These getters call GetComponent on every read and cache nothing. If this object lacks
        /// the component, the getter gives null.
        /// </summary>
        public CharacterScriptableObjectManager CharacterScriptableObjectManager { get { return GetComponent<CharacterScriptableObjectManager>(); } }

        public CharacterManager CharacterManager { get { return GetComponent<CharacterManager>(); } }

        public SceneSwitcher SceneSwitcher { get { return GetComponent<SceneSwitcher>(); } }

        public MessageWindowManager MessageWindowManager { get { return GetComponent<MessageWindowManager>(); } }

        public FrontUIManager FrontUIManager { get { return GetComponent<FrontUIManager>(); } }

        public EventDictionary EventDictionary { get { return GetComponent<EventDictionary>(); } }

        public OrbGenerator OrbGenerator { get { return GetComponent<OrbGenerator>(); } }

        public OrbGenerateTimer OrbGenerateTimer { get { return GetComponent<OrbGenerateTimer>(); } }

        public WorldSerihuButtonManager WorldSerihuButtonManager { get { return GetComponent<WorldSerihuButtonManager>(); } }

        public WorldSerihuDictionary WorldSerihuDictionaty { get { return GetComponent<WorldSerihuDictionary>(); } }
    }
}
