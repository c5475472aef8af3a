namespace naichilab
{
    /// <summary>
    /// Stands in while no button is in a scene: every member does nothing.
    /// </summary>
    public class NullWorldSerihuButtonController : IWorldSerihuButtonController
    {
        public void In()
        {
        }

        public void Out()
        {
        }

        public void Reset()
        {
        }

        public void ShowImage()
        {
        }

        public void HideImage()
        {
        }
    }
}
