/*
 * One row in the zone-locked popup, describing a single unlock requirement: a title chosen by
 * requirement kind, an icon, a display value, and a check mark and highlight color when fulfilled.
 * SetUnlockRequisite stores the requirement and sets the fulfilled visuals. DoTranslateImpl fills
 * the texts and can run again on later translation passes.
 */
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUnlock.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using DRATAVIO.ECDS2017.UI.Utils;
using GameLibrary.Core.UI.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B38_InGameZoneLocked
{
    public class InGameUnlockRequirement : LocalizableMonoBehaviour
    {
        public AvailableCars            AvailableCars;
        public AvailableCarClasses      AvailableCarClasses;

        [Header("Requirement")]
        public TextMeshProUGUI          lbrequeriment1Header;
        public Image                    spRequeriment1Icon;
        public TextMeshProUGUI          lbrequeriment1RequerimentValue;
        public GameObject               requeriment1Check;

        [Header("Zone states colors")]
        public Color					requerimentCompleteColor;
        private Requirement m_req;
        
        
        protected override void DoTranslateImpl()
        {
            // Does nothing until SetUnlockRequisite has supplied a requirement.
            if (m_req != null)
            {
                lbrequeriment1Header.text = GetTitleFromRequirement(m_req);
                lbrequeriment1RequerimentValue.text = m_req.GetDisplayString();
            }
        }

        public void SetUnlockRequisite(Requirement _req)
        {
            m_req = _req;
            bool isFullfilled = m_req.IsFullFilled();
            spRequeriment1Icon.sprite = CarClass2Text.GetIconFromRequirement(AvailableCars, AvailableCarClasses, m_req);
            // Fulfilled values take requerimentCompleteColor; unfulfilled ones stay white.
            lbrequeriment1RequerimentValue.color = isFullfilled ? requerimentCompleteColor : Color.white;
            requeriment1Check.gameObject.SetActive(isFullfilled);
            // Texts are filled now only if the translation manager already exists; otherwise a
            // later translation pass fills them.
            if (m_translationMgr != null)
            {
                DoTranslateImpl();
            }
        }
        
        private string GetTitleFromRequirement(Requirement _req)
        {
	        // The first matching type wins. The class-specific checks come before
	        // TotalOwnedCarCountRequirement, so a class requirement type derived from it would
	        // still get its class title. Requirement kinds not listed here get an empty title.
	        if (_req is TotalOwnedClassicCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_CLASSIC");

	        if (_req is TotalOwnedLightWeightCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_LIGHTWEIGHT");

	        if (_req is TotalOwnedSportCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_SPORT");

	        if (_req is TotalOwnedElectricCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_ELECTRIC");

	        if (_req is TotalOwnedHyperCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_HYPERCAR");

	        if (_req is TotalOwnedOffRoadCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_OFFROAD");

	        if (_req is TotalOwnedCarCountRequirement)
		        return m_translationMgr.GetString("STR_CLASS_ALL");
	        
	        if (_req is OwnSpecificCarRequirement)
		        return m_translationMgr.GetString("STR_REQUIRED_CAR");
	        
	        return string.Empty;
        }
    }
}
