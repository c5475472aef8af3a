/*
 * Reads, sets and adds to integer character stats keyed by CharacterStatusType.
 */
namespace naichilab
{
    public interface ICharacterStatus
    {
        int GetValue(CharacterStatusType t);

        void SetValue(CharacterStatusType t, int value);

        void AddValue(CharacterStatusType t, int addValue);
    }
}
