using UnityEngine;

namespace naichilab
{
    public class DebugObject : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Stays visible only in debug mode and hides itself otherwise.
            gameObject.SetActive(GameManager.Instance.IsDebugMode);
        }

    }
}
