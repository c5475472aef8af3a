using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Holds every character form.
    /// </summary>
    public class CharacterScriptableObjectManager : MonoBehaviour
    {
        [SerializeField]
        private List<CharacterScriptableObject> characters = new List<CharacterScriptableObject>();

        public CharacterScriptableObject Get(CharacterId id)
        {
            return this.characters.FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// The form the save data holds.
        /// </summary>
        public CharacterScriptableObject GetCurrentCharacter()
        {
            return Get(GameManager.Instance.SaveData.CharacterId());
        }
    }
}
