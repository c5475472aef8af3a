/*
 * Decides when the button appears and disappears. EventCountDown shows it when the manager is
 * controllable, the button isn't already up or just used, and the dictionary has a line ready.
 * Update closes it after LIFETIME seconds, and a click starts the line through the front UI and
 * then closes it. Closing plays Out 7 seconds later and blocks reappearing for 10 seconds through
 * buttonUsed. The controller is whichever view registered, or a null-object controller when none
 * has.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace naichilab
{
    public class WorldSerihuButtonManager :
        MonoBehaviour, IWorldSerihuButtonManager
    {
        /// <summary>
        /// Seconds the button stays up before Update closes it by itself.
        /// </summary>
        private const float LIFETIME = 20.0f;

        private IWorldSerihuButtonController controller;

        private bool buttonControllable;
        private bool buttonIsShowing;
        /// <summary>
        /// Set on close and cleared 10 seconds later by ResetUsed; while it is set, EventCountDown,
        /// clicks and Update all return early.
        /// </summary>
        private bool buttonUsed;
        private float buttonShowStartTime;


        void Awake()
        {
            MyLogger.Log("WorldSerihuButtonManager.Awake");
            this.controller = new NullWorldSerihuButtonController();
        }

        #region IWorldSerihuButtonManager

        public void SetWorldSerihuButtonController(IWorldSerihuButtonController controller)
        {
            MyLogger.Log("WorldSerihuButtonManager.SetWorldSerihuButtonController " + controller);

            // A null argument, as sent from the controller's OnDisable, is replaced by a
            // null-object controller, so later calls go to an object rather than a null reference.
            if (controller == null)
            {
                this.controller = new NullWorldSerihuButtonController();
            }
            else
            {
                this.controller = controller;
            }
        }

        public void SetWorldSerihuButtonControllable(bool value)
        {
            MyLogger.Log("WorldSerihuButtonManager.SetWorldSerihuButtonControllable " + value.ToString());

            // The animator triggers are reset on every change of the flag, whether it is being
            // enabled or disabled.
            if (controller != null)
            {
                controller.Reset();
            }

            this.buttonControllable = value;
        }

        public void ImageVisible(bool visible)
        {
            if (visible)
            {
                controller.ShowImage();
            }
            else
            {
                controller.HideImage();
            }
        }


        public void EventCountDown()
        {
            MyLogger.Log("WorldSerihuButtonManager.EventCountDown");

            if (!this.buttonControllable)
            {
                return;
            }

            // ボタン出現中
            if (this.buttonIsShowing)
            {
                return;
            }

            // "消した"直後
            if (this.buttonUsed)
            {
                return;
            }

            // This only checks whether a line is available; the list is fetched again when the
            // button is clicked.
            var list = GameManager.Instance.WorldSerihuDictionaty.GetNextWorldSerihu();
            if (list != null)
            {
                ShowButton();
            }
        }

        #endregion


        private void ShowButton()
        {
            MyLogger.Log("WorldSerihuButtonManager.ShowButton");
            this.buttonIsShowing = true;
            this.buttonShowStartTime = Time.time;
            this.buttonUsed = false;
            this.controller.In();
        }

        private void CloseButton()
        {
            MyLogger.Log("WorldSerihuButtonManager.CloseButton");
            // Out waits 7 seconds before animating away, while buttonUsed blocks reshowing for 10,
            // so the button cannot come back before its Out has been triggered.
            StartCoroutine(Out());
            this.buttonIsShowing = false;
            this.buttonUsed = true;
            StartCoroutine(ResetUsed());
        }

        private IEnumerator Out()
        {
            yield return new WaitForSeconds(7);
            this.controller.Out();
        }

        private IEnumerator ResetUsed()
        {
            MyLogger.Log("WorldSerihuButtonManager.ResetUsed");
            yield return new WaitForSeconds(10);
            this.buttonUsed = false;
        }


        public void WorldSerihuButtonClickedCallback()
        {
            MyLogger.Log("WorldSerihuButtonManager.WorldSerihuButtonClickedCallback called");

            // Clicks are gated only by the controllable and used flags, not by buttonIsShowing.
            if (!this.buttonControllable)
            {
                return;
            }

            if (this.buttonUsed)
            {
                return;
            }

            MyLogger.Log("WorldSerihuButtonManager.WorldSerihuButtonClickedCallback called2");
            var list = GameManager.Instance.WorldSerihuDictionaty.GetNextWorldSerihu();
            if (list != null)
            {
                GameManager.Instance.FrontUIManager.StartWorldSerihu(list);
            }

            // The button closes even when no line was returned.
            CloseButton();
        }

        private void Update()
        {
            // 表示されてない時は何もしない
            if (!this.buttonIsShowing)
            {
                return;
            }

            if (this.buttonUsed)
            {
                return;
            }

            // 表示してから一定時間たったら　閉じる
            if (Time.time > this.buttonShowStartTime + LIFETIME)
            {
                // Example: a button shown at Time.time 100 closes on the first frame after 120.
                MyLogger.Log("WorldSerihuButtonManager.Timeout");
                CloseButton();
            }
        }
    }
}
