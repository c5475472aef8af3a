using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// One character form with its texts in Japanese and English.
    /// </summary>
    public class CharacterScriptableObject : ScriptableObject
    {
        [SerializeField]
        private CharacterId id;

        [SerializeField]
        private CharacterGrowthStage stage;

        [SerializeField]
        private string characterName;

        [SerializeField]
        private string characterNameEN;

        [SerializeField]
        private string description;

        [SerializeField]
        private string descriptionEN;

        [SerializeField]
        private string conditions;

        [SerializeField]
        private string conditionsEN;

        public CharacterId Id { get { return this.id; } }

        public CharacterGrowthStage Stage { get { return this.stage; } }

        public string GetCharacterName()
        {
            return LanguageDetecter.IsJapanese ? this.characterName : this.characterNameEN;
        }

        public string GetDescription()
        {
            return LanguageDetecter.IsJapanese ? this.description : this.descriptionEN;
        }

        public string GetConditions()
        {
            return LanguageDetecter.IsJapanese ? this.conditions : this.conditionsEN;
        }
    }
}
