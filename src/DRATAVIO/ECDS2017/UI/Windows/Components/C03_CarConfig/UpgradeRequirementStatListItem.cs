/*
 * Displays one upgrade requirement as a card with a "have/needed" counter. SetRequirement stores
 * the requirement, the wallet and the car, then redraws. Translation updates the card titles and
 * redraws only once a requirement has been set. RefreshUI maps the requirement type to a wallet
 * currency name and chooses the blueprint card or the upgrade-point card. It then compares the
 * wallet balance with the required quantity to switch the fulfilled/unfulfilled images and to grey
 * out the card art with a black-and-white material.
 */
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.UI.Localization;

using GameLibrary.Gameplay.Tweaks.Addons;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Core = GameLibrary.Core;
using Enums = DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class UpgradeRequirementStatListItem: LocalizableMonoBehaviour
    {
        [Header("Card Upgrade")]
        public GameObject UpgradeCardGO;
        public TMPro.TMP_Text UpgradeTitleLabel;
        public TMPro.TMP_Text UpgradeNameLabel;
        public TMPro.TMP_Text UpgradeIcon;
        public Sprite BrakeSprite;
        public Sprite ControlSprite;
        public Sprite PowerSprite;
        public Image UpgradeBackground;
        public Image UpgradeSprite;

        [Header("Card Blueprint")]
        public AvailableCars AvailableCars;
        public AvailableCarClasses CarClasses;
        public GameObject BlueprintCardGO;
        public TMPro.TMP_Text BlueprintTitleLabel;
        public TMPro.TMP_Text BlueprintCarNameLabel;
        public Image BlueprintBackground;
        public Image BlueprintCarSprite;
        public Image BlueprintCarTypeIcon;

        [Header("Counter")]
        public TMPro.TMP_Text CounterLabel;
        public Image NotFullFilledImage;
        public Image FullFilledImage;
        public Material BlackAndWhiteMaterial;




        /// <summary>
        /// Stays null until SetRequirement is called; DoTranslateImpl checks it to tell whether the
        /// item has been set up yet.
        /// </summary>
        private Requirement m_requirement;
        private ECDS2017Wallet m_theWallet;
        private Enums.CarType m_carId;
        protected override void DoTranslateImpl()
        {
            UpgradeTitleLabel.text = m_translationMgr.GetString("STR_UPGRADE_POINTS");
            BlueprintTitleLabel.text = m_translationMgr.GetString("STR_CAR_BLUEPRINTS");

            // Translation can run before SetRequirement. Without this check, RefreshUI would read
            // a null requirement.
            if (m_requirement != null)
            {
                RefreshUI();
            }
        }
        /// <summary>
        /// The item shows nothing meaningful until this is called. Every later translation pass
        /// redraws with the values stored here.
        /// </summary>
        public void SetRequirement(Requirement _requirement, ECDS2017Wallet _theWallet, Enums.CarType _carId)
        {
            m_requirement = _requirement;
            m_theWallet = _theWallet;
            m_carId = _carId;

            RefreshUI();
        }

        void RefreshUI()
        {

            {
                // For requirement types outside the four cases below, neither card's visibility is
                // changed.
                string currencyName = string.Empty;

                switch (m_requirement.RequirementType)
                {
                    case Enums.CarUpgradeParameterType.BLUEPRINT:
                        {
                            // Blueprints are counted per car, so the currency name is built from
                            // the car id rather than being a fixed string.
                            currencyName = ECDS2017Wallet.GetBlueprintCurrencyName(m_carId);

                            ShowBlueprint();


                        }
                        break;
                    case Enums.CarUpgradeParameterType.NEED_BRAKE_UPGRADE_POINT:
                        {
                            currencyName = "Upgrade Point Brake";

                            ShowUpgrade();
                        }
                        break;
                    case Enums.CarUpgradeParameterType.NEED_CONTROL_UPGRADE_POINT:
                        {
                            currencyName = "Upgrade Point Handling";

                            ShowUpgrade();
                        }
                        break;
                    case Enums.CarUpgradeParameterType.NEED_POWER_UPGRADE_POINT:
                        {
                            currencyName = "Upgrade Point Power";

                            ShowUpgrade();
                        }
                        break;
                }

                // Example: with 3 brake upgrade points in the wallet and a Quantity of 5, the
                // label reads "3/5", isFullFilled is false and the grey material is applied.
                CounterLabel.text = string.Format("{0}/{1}", 
                                                  m_theWallet.GetDisplayQuantityOfCurrency(currencyName), 
                                                  m_requirement.Quantity);

                bool isFullFilled = m_theWallet.HasOfCurrencyAtLeast(currencyName, (uint)m_requirement.Quantity);


                NotFullFilledImage.gameObject.SetActive(!isFullFilled);
                FullFilledImage.gameObject.SetActive(isFullFilled);


                // A null material puts back the default UI material. Both cards are set whichever
                // one is visible, so a later switch of card type cannot leave stale greyscale
                // behind.
                UpgradeBackground.material = isFullFilled ? null : BlackAndWhiteMaterial;
                // The chained assignment greys or restores the blueprint background and the car
                // image together.
                BlueprintBackground.material = BlueprintCarSprite.material = isFullFilled ? null : BlackAndWhiteMaterial;
            }
        }
        void ShowBlueprint()
        {
            UpgradeCardGO.SetActive(false);
            BlueprintCardGO.SetActive(true);

            BlueprintCarNameLabel.text = CarInfo.GetDisplayName(m_carId);
            BlueprintCarSprite.sprite = AvailableCars.GetSprite4CarType(m_carId);



                {
                    // The class icon takes two lookups: the car id is mapped to its class through
                    // the tweaks data, then the class is mapped to a sprite through CarClasses.
                    var addon = Core.Utils.Singleton<GameApp>.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;

                    ECDS2017TweaksData theData = addon.Data as ECDS2017TweaksData;

                    var currentCarClass = theData.GetCarClassFromCarId(m_carId);

                    BlueprintCarTypeIcon.sprite = CarClasses.GetSprite4CarClassType(currentCarClass);


                }

        }
        void ShowUpgrade()
        {
            UpgradeCardGO.SetActive(true);
            BlueprintCardGO.SetActive(false);

            UpgradeNameLabel.text = GetStatName();
            UpgradeIcon.text = GetStatIcon();
            // Has no default case. ShowUpgrade is called only for the three upgrade-point types,
            // so one of these cases always sets the sprite.
            switch(m_requirement.RequirementType)
            {

                case Enums.CarUpgradeParameterType.NEED_BRAKE_UPGRADE_POINT:
                    UpgradeSprite.sprite = BrakeSprite;
                    break;
                case Enums.CarUpgradeParameterType.NEED_CONTROL_UPGRADE_POINT:
                    UpgradeSprite.sprite = ControlSprite;
                    break;
                case Enums.CarUpgradeParameterType.NEED_POWER_UPGRADE_POINT:
                    UpgradeSprite.sprite = PowerSprite;
                    break;
            }
        }

        /// <summary>
        /// Returns the translated stat name for the three upgrade-point types. Any other type falls
        /// back to the untranslated enum member name.
        /// </summary>
        string GetStatName()
        {
            switch (m_requirement.RequirementType)
            {

                case Enums.CarUpgradeParameterType.NEED_POWER_UPGRADE_POINT:
                    return m_translationMgr.GetString("STR_POWER");
                case Enums.CarUpgradeParameterType.NEED_BRAKE_UPGRADE_POINT:
                    return m_translationMgr.GetString("STR_BRAKES");
                case Enums.CarUpgradeParameterType.NEED_CONTROL_UPGRADE_POINT:
                    return m_translationMgr.GetString("STR_CONTROL");
            }

            return Enum.GetName(typeof(Enums.CarUpgradeParameterType), m_requirement.RequirementType);

        }

        /// <summary>
        /// Returns the single character shown in the UpgradeIcon text for each stat type, or "?"
        /// for any other type.
        /// </summary>
        string GetStatIcon()
        {
            switch (m_requirement.RequirementType)
            {
                case Enums.CarUpgradeParameterType.NEED_POWER_UPGRADE_POINT:
                    return "G";
                case Enums.CarUpgradeParameterType.NEED_BRAKE_UPGRADE_POINT:
                    return "F";
                case Enums.CarUpgradeParameterType.NEED_CONTROL_UPGRADE_POINT:
                    return "H";
            }

            return "?";
        }
    }
}
