using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// Sits beside an Image and an Animator and gives the Animator a character's controller.
    /// </summary>
    public class CharacterAnimatorControllerManager : MonoBehaviour
    {
        /// <summary>
        /// One controller per character, in CharacterId order.
        /// </summary>
        [SerializeField]
        private List<RuntimeAnimatorController> controllers = new List<RuntimeAnimatorController>();

        private Animator animator;

        void Awake()
        {
            this.animator = GetComponent<Animator>();
        }

        public void SetAnimatorController(CharacterId id)
        {
            this.animator.runtimeAnimatorController = this.controllers[(int)id];
        }

        public void StartAnim()
        {
            this.animator.SetTrigger("Start");
        }
    }
}
