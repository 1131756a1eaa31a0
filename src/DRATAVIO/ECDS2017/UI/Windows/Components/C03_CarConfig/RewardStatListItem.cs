/*
 * Draws one reward row in one of two modes. SetRank hides the stat group, shows the rank group and
 * writes the increment. SetStat writes only the stat name, using the translated name or the enum
 * member name as a fallback. SetStat does not change which group is visible.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.UI.Localization;
using TMPro;
using UnityEngine;
using HeaderAttribute = UnityEngine.HeaderAttribute;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class RewardStatListItem : LocalizableMonoBehaviour
    {
        [Header("Stat")]
        public GameObject StatGO = null;
        public TMP_Text StatIcon = null;
        public TMP_Text StatNameLabel = null;
        public TMP_Text StatLevelLabel = null;
        public TMP_Text StatLevelValueLabel = null;

        [Header("Rank")]
        public GameObject RankGO = null;
        public TMP_Text RankTitleLabel = null;
        public TMP_Text RankValueLabel = null;

        protected override void DoTranslateImpl()
        {
            StatLevelLabel.text = m_translationMgr.GetString("STR_LEVEL");
            RankTitleLabel.text = m_translationMgr.GetString("STR_RANK");
        }

        /// <summary>
        /// For example, an increment of 2 shows "2" in the rank value label.
        /// </summary>
        public void SetRank(int _increment)
        {
            StatGO.SetActive(false);
            RankGO.SetActive(true);

            RankValueLabel.text = _increment.ToString();
        }

        public void SetStat(UpgradeType _type)
        {
            StatNameLabel.text = GetStatName(_type);
        }

        /// <summary>
        /// Returns the enum member name when no translation manager is set, or when the type is not
        /// power, brake or handling.
        /// </summary>
        private string GetStatName(UpgradeType _type)
        {
            if (m_translationMgr != null)
            {
                switch (_type)
                {
                    case UpgradeType.POWER: return m_translationMgr.GetString("STR_POWER");
                    case UpgradeType.BRAKE: return m_translationMgr.GetString("STR_BRAKES");
                    case UpgradeType.HANDLING: return m_translationMgr.GetString("STR_CONTROL");
                }
            }

            return System.Enum.GetName(typeof(UpgradeType), _type);
        }
    }
}
