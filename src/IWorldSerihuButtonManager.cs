namespace naichilab
{
    /// <summary>
    /// What the rest of the game calls on the story-line button.
    /// </summary>
    public interface IWorldSerihuButtonManager
    {
        void SetWorldSerihuButtonController(IWorldSerihuButtonController controller);

        void SetWorldSerihuButtonControllable(bool value);

        void ImageVisible(bool visible);

        void EventCountDown();
    }
}
