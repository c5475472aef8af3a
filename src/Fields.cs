namespace naichilab
{
    /// <summary>
    /// The places the character can be taken to.
    /// </summary>
    public enum Fields
    {
        Home,
        Park,
        Sweets,
        Shrine,
        Neon,
    }
}
