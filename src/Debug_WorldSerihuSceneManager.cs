/*
 * Debug scene that on start sets WorldSerihuLastNumber to 0 and EventPlayCount to 70 in the save
 * data.
 */
using UnityEngine;

namespace naichilab
{
    public class Debug_WorldSerihuSceneManager : MonoBehaviour
    {
        void Start()
        {

            GameManager.Instance.SaveData.WorldSerihuLastNumber = 0;
            GameManager.Instance.SaveData.EventPlayCount = 70;
        }

        void Update()
        {

        }


    }
}
