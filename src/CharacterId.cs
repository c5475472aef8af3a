namespace naichilab
{
    /// <summary>
    /// Every character form; the first digit of the number is its growth stage.
    /// </summary>
    public enum CharacterId
    {
        c11_Tamago,
        c21_Himawari,
        c22_Tsukushi,
        c31_Masaru,
        c32_Jimmy,
        c33_Fujitsubo,
        c41_Taiyo,
        c42_Bunbun,
        c43_Hedoro,
        c44_Satori,
        c45_Futsuu,
    }
}
