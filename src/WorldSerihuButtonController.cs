/*
 * Drives the button's animator for the manager. On Start it registers itself with the manager,
 * picks one of two animators by the last selected field, hides the other, and stores the Image
 * found under the chosen one. The manager then calls In, Out, Reset, ShowImage and HideImage
 * through the interface, and clicks are sent back to the manager's callback. OnDisable unregisters
 * by passing null, which makes the manager fall back to its null controller. In, Out and Reset
 * rely on Start having set the animator.
 */
using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    public class WorldSerihuButtonController :
        MonoBehaviour, IWorldSerihuButtonController
    {
        [SerializeField]
        private Animator karasuAnim;

        [SerializeField]
        private Animator haneAnim;

        [SerializeField]
        private Image buttonImage;


        /// <summary>
        /// Holds whichever animator Start picks; it stays null until Start has run.
        /// </summary>
        private Animator anim;

        void Awake()
        {
            MyLogger.Log("WorldSerihuButtonController.Awake Called.");
        }

        void Start()
        {
            MyLogger.Log("WorldSerihuButtonController.Start Called.");
            GameManager.Instance.WorldSerihuButtonManager.SetWorldSerihuButtonController(this);

            var field = GameManager.Instance.SaveData.LastSelectedField();
            // Home and Sweets use the hane animator, and Park, Shrine and Neon use the karasu one;
            // only the chosen object is left active.
            switch (field)
            {
                case Fields.Home:
                case Fields.Sweets:
                    this.anim = this.haneAnim;
                    this.haneAnim.gameObject.SetActive(true);
                    this.karasuAnim.gameObject.SetActive(false);
                    break;
                case Fields.Park:
                case Fields.Shrine:
                case Fields.Neon:
                    this.anim = this.karasuAnim;
                    this.haneAnim.gameObject.SetActive(false);
                    this.karasuAnim.gameObject.SetActive(true);
                    break;
            }

            // Imageコンポーネントを保存しておく
            this.buttonImage = this.anim.GetComponentInChildren<Image>();
        }

        private void OnDisable()
        {
            MyLogger.Log("WorldSerihuButtonController.OnDisable Called.");
            GameManager.Instance.WorldSerihuButtonManager.SetWorldSerihuButtonController(null);
        }

        #region IWorldSerihuButtonController

        public void In()
        {
            MyLogger.Log("WorldSerihuButtonController.In Called.");
            // Setting one trigger and clearing the opposite one keeps a still-pending Out from
            // firing right after In; Out does the same the other way round.
            this.anim.SetTrigger("In");
            this.anim.ResetTrigger("Out");
        }

        public void Out()
        {
            MyLogger.Log("WorldSerihuButtonController.Out Called.");
            this.anim.SetTrigger("Out");
            this.anim.ResetTrigger("In");
        }

        public void Reset()
        {
            MyLogger.Log("WorldSerihuButtonController.Reset Called.");
            // Both direction triggers are cleared first so that neither fires after the Reset
            // state.
            this.anim.ResetTrigger("Out");
            this.anim.ResetTrigger("In");
            this.anim.SetTrigger("Reset");
        }

        public void ShowImage()
        {
            this.buttonImage.enabled = true;
        }

        public void HideImage()
        {
            this.buttonImage.enabled = false;
        }
        #endregion


        // ボタンクリックコールバック
        public void ButtonClicked()
        {
            MyLogger.Log("WorldSerihuButtonController.ButtonClicked Called.");
            GameManager.Instance.WorldSerihuButtonManager.WorldSerihuButtonClickedCallback();
        }
    }
}
