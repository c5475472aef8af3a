namespace naichilab
{
    public enum CharacterGrowthStage
    {
        c10_Zidou,
        c20_Younen,
        c30_Shonen,
        c40_Seinen,
    }
}
