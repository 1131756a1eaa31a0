/*
 * Draws one upgrade requirement row: a glyph, the translated stat name, a "required/max" text and
 * a marker shown when the requirement is met. SetRequirement stores the requirement, wallet and
 * car, then redraws. All three must be supplied before any redraw, because RefreshUI uses them
 * without null checks.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Gameplay.Tweaks.Addons;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class LockByStatListItem : LocalizableMonoBehaviour
    {
        public TMP_Text StatIcon = null;
        public TMP_Text StatNameLabel = null;
        public TMP_Text LevelLabel = null;
        public TMP_Text CurrentLevelLabel = null;
        public GameObject IsFullFilledGO = null;

        private Requirement m_requirement = null;
        private ECDS2017Wallet m_theWallet = null;
        private CarData m_carData = null;

        /// <summary>
        /// Translation can run before SetRequirement, so the stat name is refreshed only once a
        /// requirement exists.
        /// </summary>
        protected override void DoTranslateImpl()
        {
            LevelLabel.text = m_translationMgr.GetString("STR_LEVEL");

            if (m_requirement != null)
            {
                StatNameLabel.text = GetStatName();
            }
        }

        public void SetRequirement(Requirement _requirement, ECDS2017Wallet _theWallet, CarData _carData)
        {
            m_requirement = _requirement;
            m_theWallet = _theWallet;
            m_carData = _carData;

            RefreshUI();
        }

        private void RefreshUI()
        {
            StatIcon.text = GetStatIcon();
            StatNameLabel.text = GetStatName();
            CurrentLevelLabel.text = GetValue();

            // The met marker comes from Requirement.IsFullFilled, called with this wallet, this
            // car and false.
            IsFullFilledGO.SetActive(m_requirement.IsFullFilled(m_theWallet, m_carData, false));
        }

        /// <summary>
        /// Falls back to the raw key when there is no translation manager, and to the enum member
        /// name for other requirement types.
        /// </summary>
        private string GetStatName()
        {
            switch (m_requirement.RequirementType)
            {
                case CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:

                    return m_translationMgr != null ? m_translationMgr.GetString("STR_POWER") : "STR_POWER";

                case CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:

                    return m_translationMgr!= null ? m_translationMgr.GetString("STR_BRAKES") : "STR_BRAKES";

                case CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:

                    return m_translationMgr != null ? m_translationMgr.GetString("STR_CONTROL") : "STR_CONTROL";
            }

            return System.Enum.GetName(typeof(CarUpgradeParameterType), m_requirement.RequirementType);
        }

        /// <summary>
        /// Returns a single glyph string for each of the three stat types and "?" for any other
        /// type.
        /// </summary>
        private string GetStatIcon()
        {
            switch (m_requirement.RequirementType)
            {
                case CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:

                    return "G";

                case CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:

                    return "F";

                case CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:

                    return "H";
            }

            return "?";
        }

        /// <summary>
        /// Tweak data is resolved on every call rather than cached.
        /// </summary>
        private string GetValue()
        {
            var backEnd =GameApp.Instance.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
            var theData = backEnd.Data as ECDS2017TweaksData;

            // Max is one more than the tweak's max stat. For example, a max power stat of 5 with a
            // required Quantity of 3 gives "3/6". Unknown types keep a max of 1.
            var maxValue = 1;
            var currentValueString = string.Empty;

            switch (m_requirement.RequirementType)
            {
                case CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:

                    currentValueString = m_carData.SpeedUpdadeLevel.StringValue;
                    maxValue += theData.GetMaxCarStat(m_carData.CarType, UpgradeType.POWER);

                    break;

                case CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:

                    currentValueString = m_carData.BrakeUpgradeLevel.StringValue;
                    maxValue += theData.GetMaxCarStat(m_carData.CarType, UpgradeType.BRAKE);

                    break;

                case CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:

                    currentValueString = m_carData.HandlingUpgradeLevel.StringValue;
                    maxValue += theData.GetMaxCarStat(m_carData.CarType, UpgradeType.HANDLING);

                    break;

                default:

                    currentValueString = "?";

                    break;
            }

            return string.Format("{0}/{1}", m_requirement.Quantity, maxValue);
        }
    }
}
