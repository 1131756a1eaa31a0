/*
 * Renders one spawn location card in the zone list: background sprite, title, and locked or
 * unlocked visuals driven by the Owned flag of the current slot's zone data. For a locked zone it
 * fetches the zone's unlock requirements from the tweaks data. It fills up to two requirement
 * rows, each with a class title, an icon, a display string and a completion check, and hides any
 * row that has no requirement. Selection takes effect only on owned zones, so a locked card never
 * highlights or passes selection to the base list. The filter test checks whether the item name
 * contains the text, ignoring case.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Core.Utils;
using DRATAVIO.ECDS2017.SaveGame.Data;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using GameLibrary.Gameplay.Tweaks.Addons;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using DRATAVIO.ECDS2017.UI.Utils;
using DRATAVIO.ECDS2017.Gameplay.Common;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.A03_ModeSelectionZones {
    public class SpawnLocationProxy : ProxyListItem<SpawnLocation> {

        public AvailableCars AvailableCars;
        public AvailableCarClasses AvailableCarClasses;

        public TextMeshProUGUI lbZoneTitle;

        public TMP_Text ZoneLockedHeaderLabel;
        public Image BrackgroundImage;

        public GameObject lockedContainerGO;

        public Image spTopBarBackgroundLocked;
        public Image spTopBarBackgroundUnlocked;
        public Image spForegroundSelected;
        public Image spForegroundLocked;

        [Header("Requirement 1")]
        public GameObject requirement1Go;
        public TextMeshProUGUI lbrequeriment1Header;
        public Image spRequeriment1Icon;
        public TextMeshProUGUI lbrequeriment1RequerimentValue;
        public GameObject requeriment1Check;

        [Header("Requirement 2")]
        public GameObject requirement2Go;
        public TextMeshProUGUI lbrequeriment2Header;
        public Image spRequeriment2Icon;
        public TextMeshProUGUI lbrequeriment2RequerimentValue;
        public GameObject requeriment2Check;

        [Header("Zone states colors")]

        public Color selectedZoneColor;
        public Color unselectedZoneColor;

        public Color lockedZoneColor;
        public Color unselectedTitleZoneColor;

        public Color requerimentCompleteColor;

        /// <summary>
        /// Set from the slot in SetDataImpl and read by OnSelect, so it is false (and selection is
        /// ignored) until data has been set.
        /// </summary>
        private bool m_isOwned;

        protected override void DoTranslateImpl() {
            base.DoTranslateImpl();
            ZoneLockedHeaderLabel.text = m_translationMgr.GetString("STR_LOCKED_ZONE");
        }

        /// <summary>
        /// Selection changes on a locked zone are dropped entirely: neither the base state nor the
        /// visuals change.
        /// </summary>
        public override void OnSelect(bool select) {
            if (m_isOwned) {
                base.OnSelect(select);
                // A selected title turns white; a deselected one goes back to
                // unselectedTitleZoneColor, the same color SetDataImpl starts with.
                lbZoneTitle.color = select ? Color.white : unselectedTitleZoneColor;
                spForegroundSelected.gameObject.SetActive(select);
            }
        }

        protected override void SetDataImpl() {
            BrackgroundImage.sprite = Item.LocationSprite;
            lbZoneTitle.text = Item.LocationName;
            // Every rebind starts in the unselected look, whatever state the previous item left
            // behind.
            lbZoneTitle.color = unselectedTitleZoneColor;

            spForegroundSelected.gameObject.SetActive(false);

            ECDS2017Slot ecds2017Slot = Singleton<GameApp>.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            // The StoredValue of the zone's Owned field decides every locked or unlocked toggle
            // below.
            m_isOwned = ecds2017Slot.GetZoneData(Item.ZoneId).Owned.StoredValue;

            // The locked and unlocked top bars are mutually exclusive, and the lock container and
            // locked foreground show only for locked zones.
            spTopBarBackgroundLocked.gameObject.SetActive(!m_isOwned);
            spTopBarBackgroundUnlocked.gameObject.SetActive(m_isOwned);
            lockedContainerGO.SetActive(!m_isOwned);
            spForegroundLocked.gameObject.SetActive(!m_isOwned);

            // Owned zones skip all requirement lookups and row updates.
            if (!m_isOwned) {
                GameApp theApp = Singleton<GameApp>.Instance;
                TweaksBackendAddon tweaksAddon = theApp.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
                // Unlock requirements come from the tweaks backend data, keyed by the zone id; the
                // data is cast with as to ECDS2017TweaksData.
                ZoneUnlockRequirement zoneUnlockReq = (tweaksAddon.Data as ECDS2017TweaksData).GetZoneUnlockRequirement(Item.ZoneId);

                // A null Requirements list counts as zero, so both rows hide. With three
                // requirements the count is 3, both rows show, and only the first two are
                // displayed.
                int countRequirement = zoneUnlockReq.Requirements == null ? 0 : zoneUnlockReq.Requirements.Count;

                requirement1Go.SetActive(countRequirement > 0);
                requirement2Go.SetActive(countRequirement > 1);

                if (countRequirement > 0) {
                    Requirement req = zoneUnlockReq.Requirements[0];

                    // Completion sets both the value color (requerimentCompleteColor or white) and
                    // the visibility of the check mark.
                    bool fullFilled = req.IsFullFilled();

                    lbrequeriment1Header.text = GetTitleFromRequirement(req);
                    spRequeriment1Icon.sprite = CarClass2Text.GetIconFromRequirement(AvailableCars, AvailableCarClasses, req);
                    lbrequeriment1RequerimentValue.text = req.GetDisplayString();
                    lbrequeriment1RequerimentValue.color = fullFilled ? requerimentCompleteColor : Color.white;
                    requeriment1Check.gameObject.SetActive(fullFilled);


                    // The second row repeats the same steps for Requirements[1].
                    if (countRequirement > 1) {
                        req = zoneUnlockReq.Requirements[1];
                        fullFilled = req.IsFullFilled();

                        lbrequeriment2Header.text = GetTitleFromRequirement(req);
                        spRequeriment2Icon.sprite = CarClass2Text.GetIconFromRequirement(AvailableCars, AvailableCarClasses, req);
                        lbrequeriment2RequerimentValue.text = req.GetDisplayString();
                        lbrequeriment2RequerimentValue.color = fullFilled ? requerimentCompleteColor : Color.white;
                        requeriment2Check.gameObject.SetActive(fullFilled);
                    }
                }
            }
        }

        protected override bool WillBeFiltered(string text) {
            // Both sides are lowercased, so an item named "North" matches the text "nor", and an
            // empty text matches every item.
            return Item.name.ToLower().Contains(text.ToLower());
        }

        private string GetTitleFromRequirement(Requirement _req) {
            // Without a translation manager every requirement gets an empty title.
            if (m_translationMgr != null) {
                // Types are tested in order, with the class-specific counts before
                // TotalOwnedCarCountRequirement. So if they derive from it, they still get their
                // own title rather than STR_CLASS_ALL.
                if (_req is TotalOwnedClassicCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_CLASSIC");
                }
                else if (_req is TotalOwnedLightWeightCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_LIGHTWEIGHT");
                }
                else if (_req is TotalOwnedSportCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_SPORT");
                }
                else if (_req is TotalOwnedElectricCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_ELECTRIC");
                }
                else if (_req is TotalOwnedHyperCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_HYPERCAR");
                }
                else if (_req is TotalOwnedOffRoadCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_OFFROAD");
                }
                else if (_req is TotalOwnedCarCountRequirement) {
                    return m_translationMgr.GetString("STR_CLASS_ALL");
                }
                else if (_req is OwnSpecificCarRequirement) {
                    return m_translationMgr.GetString("STR_REQUIRED_CAR");
                }
            }
            // Any requirement type not listed above also gets an empty header.
            return string.Empty;
        }
    }

}
