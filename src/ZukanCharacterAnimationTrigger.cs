/*
 * Lets a UI event start the animation by forwarding StartAnim to the serialized manager.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 台詞アニメーションの動作確認用スクリプト
    /// </summary>
    public class ZukanCharacterAnimationTrigger : MonoBehaviour
    {
        [SerializeField]
        private CharacterAnimatorControllerManager m;
        public void StartAnim()
        {
            this.m.StartAnim();
        }
    }
}
