namespace naichilab
{
    public enum CharacterStatusType
    {
        Kappatsu,
        Osyaberi,
        Positive,
        Sunao,
        Unique,
    }
}
