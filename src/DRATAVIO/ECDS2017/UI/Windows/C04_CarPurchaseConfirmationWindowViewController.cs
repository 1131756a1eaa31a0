/*
 * Shows the popup that confirms a car purchase. Before it opens, it resets which of the message
 * and the return button is visible, and fills in the car name and class icon from the current save
 * slot and the tweaks data. When it opens, it finds the garage camera manager and reads the
 * FreeCamera flag of the window configuration. With the flag off, it plays the animated purchase
 * camera and swaps the message for the return button after a real-time delay. With the flag on, it
 * shows the button at once and switches to the orbit camera.
 */
using DRATAVIO.ECDS2017.GarageCameraSystem;

using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.SaveGame.Data;

using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;

using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;

using GameLibrary.Gameplay.Tweaks.Addons;

using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{

    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Free Camera")]
    public class C04_CarPurchaseConfirmationWindowConfiguration : WindowConfiguration
    {
        /// <summary>
        /// When true, the return button appears immediately and the orbit camera is used. When
        /// false, the button appears after ButtonDelayInSeconds and the animated purchase camera is
        /// used.
        /// </summary>
        public bool FreeCamera = true;
    }
    public class C04_CarPurchaseConfirmationWindowViewController : PopupWindowViewController
    {
        public AvailableCarClasses CarClasses;

        public Image carIcon;
        public TMP_Text carNameLabel;
        public TMP_Text CarPurchaseMessageLabel;

        public Button Return2GarageButton;
        public TMP_Text Return2GarageButtonLabel;

        /// <summary>
        /// Measured with WaitForSecondsRealtime, so pausing or scaling Time.timeScale does not
        /// stretch it.
        /// </summary>
        [Range(1, 10)]
        public float ButtonDelayInSeconds = 5;

        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();
            CarPurchaseMessageLabel.text = m_translationMgr.GetString("STR_PURCHASE_SUCCESS");
            Return2GarageButtonLabel.text = m_translationMgr.GetString("STR_RETURN_TO_GARAGE");
        }

        protected override void OnPreShow(bool _forward)
        {
            // Resets the visibility on every show, so a reopened window does not keep the button
            // from its last showing.
            CarPurchaseMessageLabel.gameObject.SetActive(true);
            Return2GarageButton.gameObject.SetActive(false);

            base.OnPreShow(_forward);

            // The car labels are filled only when the app instance is valid and a current slot
            // exists; otherwise they keep whatever they showed before.
            if (GameApp.IsInstanceValid)
            {
                var addon = GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;

                var userData = GameApp.Instance.UserMgr.GetCurrentUser;
                ECDS2017Slot saveGame = userData.GetCurrentSlot<ECDS2017Slot>();

                if (saveGame != null)
                {
                    var carType = saveGame.CurrentCarData.CarType;
                    carNameLabel.text = CarInfo.GetDisplayName(carType);

                    ECDS2017TweaksData theData = addon.Data as ECDS2017TweaksData;

                    carIcon.sprite = CarClasses.GetSprite4CarClassType(theData.GetCarClassFromCarId(carType));
                }
            }

        }

        protected override void OnShow()
        {

            var garageCameraMgr = FindObjectOfType<GarageCameraManager>();

            // With no GarageCameraManager in the scene, neither branch runs, so the button is
            // never revealed and the message stays visible.
            if (garageCameraMgr != null)
            {




                var configuration = Configuration as C04_CarPurchaseConfirmationWindowConfiguration;

                // A missing configuration, or one of another type, is treated like FreeCamera
                // being false.
                if (configuration == null || configuration.FreeCamera == false)
                {
                    StartCoroutine(ButtonShowDelayCoroutine());

                    garageCameraMgr.ChangeToAnimatedPurchaseCamera();
                }
                else
                {
                    ButtonShow();

                    garageCameraMgr.ChangeToOrbitCamera();

                }
            }
        }
        IEnumerator ButtonShowDelayCoroutine()
        {
            yield return new WaitForSecondsRealtime(this.ButtonDelayInSeconds);

            ButtonShow();
        }
        void ButtonShow()
        {
            CarPurchaseMessageLabel.gameObject.SetActive(false);
            Return2GarageButton.gameObject.SetActive(true);
        }
    }
}
