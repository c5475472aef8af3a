namespace naichilab
{
    /// <summary>
    /// The story-line button's animations and image.
    /// </summary>
    public interface IWorldSerihuButtonController
    {
        void In();

        void Out();

        void Reset();

        void ShowImage();

        void HideImage();
    }
}
