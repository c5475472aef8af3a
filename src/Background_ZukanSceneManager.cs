namespace naichilab
{
    /// <summary>
    /// The picture book scene's singleton.
    /// </summary>
    public class Background_ZukanSceneManager : SingletonMonoBehaviour<Background_ZukanSceneManager>
    {
        /// <summary>
        /// With GameManager.IsDebugMode, opens every list.
        /// </summary>
        public bool Debug_AllOpen;
    }
}
