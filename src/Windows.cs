namespace naichilab
{
    /// <summary>
    /// The window scenes SceneSwitcher loads; each is named after its value.
    /// </summary>
    public enum Windows
    {
        Field,
        Evolution,
    }
}
