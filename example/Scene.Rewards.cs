/*
 * Builds the reward addon and the rewards window in code. The reward config gets a spawner with
 * crate and gacha sprites. The children that Fill made for the window are regrouped into a gacha
 * panel, a hidden free-roam panel and a box opener overlay. Item templates are built under the
 * window's inactive Prefabs child and handed to the lists, and one box opener is shared by the
 * window and the unlocker list. MoveUnder reaches these fields by name through reflection, so the
 * names passed to it must match public fields of the owner.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.UI.Components;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Gameplay.Rewards;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.UI.Windows.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        public static RewardBackendAddonConfig RewardConfig;
        /// <summary>
        /// Created by BuildRewards and read by AddRewardSpawnPoints, so spawn points have to be
        /// added later. Build calls BuildRewards before BuildDrive.
        /// </summary>
        public static Material CrateMaterial;

        /// <summary>
        /// The reward addon with its spawner, and the rewards popup: the gacha tab with its
        /// previews, the free-roam tab with the crate and unlocker lists, and the box opener; the
        /// prefabs they copy wait under the popup's inactive "Prefabs" object.
        /// </summary>
        static partial void BuildRewards()
        {
            ECDS2017RewardSpawner l_spawner = Asset<ECDS2017RewardSpawner>("RewardSpawner");
            // Each pair lists the body sprite first and the lid sprite second, the same order as
            // the Images that AddCrateVisual creates.
            l_spawner.CrateSprites = new[] { Sprite("Crate"), Sprite("Crate lid") };
            l_spawner.GachaSprites = new[] { Sprite("Gacha crate"), Sprite("Gacha crate lid") };
            RewardConfig = Asset<RewardBackendAddonConfig>("Reward");
            RewardConfig.SpawnManager = l_spawner;
            App.AddonConfigs.Add(RewardConfig);
            CrateMaterial = new Material { name = "Crate" };

            B01_RewardsWindowViewController l_b01 = AddWindow<B01_RewardsWindowViewController>(WindowId.B01_Rewards);
            GameObject l_window = l_b01.gameObject;
            AddNavigationButton(l_window, "CloseButton", WindowId.NONE);
            // Templates under this inactive child never run; only their copies placed elsewhere
            // can be active.
            GameObject l_prefabs = AddChild(l_window, "Prefabs");
            l_prefabs.SetActive(false);

            // Gacha is the panel shown first. The two tab listeners below always leave exactly one
            // panel active.
            GameObject l_gacha = AddChild(l_window, "Gacha");
            GameObject l_freeRoam = AddChild(l_window, "FreeRoam");
            l_freeRoam.SetActive(false);
            // AddWindow already called Fill, so these fields hold children of the window, and
            // MoveUnder regroups them into the panels.
            MoveUnder(l_gacha, l_b01, "GachaTitleLabel", "GachaDescription1Label", "GachaDescription2Label", "GachaRewardCandidatesLabel", "GachaOpenNowLabel", "GachaRewardListParent", "GachaPurchaseButton");
            MoveUnder(l_freeRoam, l_b01, "FreeRoamTitleLabel", "FreeRoamDescriptionLabel", "FreeRoamNoUnlocks", "FreeRoamNoItems");
            // The tab and purchase buttons are children that Fill made, and each one's label is
            // moved inside it.
            MoveUnder(l_b01.ShowGachaButton.gameObject, l_b01, "ShowGachaButtonLabel");
            MoveUnder(l_b01.ShowFreeRoamButton.gameObject, l_b01, "ShowFreeRoamButtonLabel");
            MoveUnder(l_b01.GachaPurchaseButton.gameObject, l_b01, "GachaPriceLabel");
            MoveUnder(l_b01.FTUE_Root, l_b01, "FTUE_UpgradeLabel");
            l_b01.ShowGachaButton.onClick.AddListener(() => { l_gacha.SetActive(true); l_freeRoam.SetActive(false); });
            l_b01.ShowFreeRoamButton.onClick.AddListener(() => { l_gacha.SetActive(false); l_freeRoam.SetActive(true); });

            // This one opener serves both the window and the unlocker list set up below.
            BoxOpenerProxy l_opener = AddBoxOpener(l_window, l_prefabs);
            l_b01.RewardOpenerProxy = l_opener;

            l_b01.GachaBox = AddCrateVisual(l_gacha, "GachaBox");
            l_b01.GachaRewardItemPrefab = AddRewardPreview(l_prefabs, "GachaRewardItem");
            // Makes four fixed previews, GachaReward0 to GachaReward3, under the list parent,
            // separate from the GachaRewardItem template.
            l_b01.GachaRewardChilds = Enumerable.Range(0, 4).Select(_i => AddRewardPreview(l_b01.GachaRewardListParent, "GachaReward" + _i)).ToArray();
            // The analytics component records a hard-currency price taken from GachaPriceLabel.
            // The button's own listener calls OnPurchaseGacha.
            l_b01.GachaFireAnalytics = l_b01.GachaPurchaseButton.gameObject.AddComponent<PurchaseGachaFireAnalytics>();
            l_b01.GachaFireAnalytics.Currency = PriceType.HARD_CURRENCY;
            l_b01.GachaFireAnalytics.CurrencyAmount = l_b01.GachaPriceLabel;
            l_b01.GachaPurchaseButton.onClick.AddListener(l_b01.OnPurchaseGacha);

            GameObject l_itemList = AddChild(l_freeRoam, "ItemList");
            l_b01.FreeRoamRewardItemList = l_itemList.AddComponent<RewardItemList>();
            // The list's own object is the parent of its items, and its item template lives in the
            // inactive prefabs.
            l_b01.FreeRoamRewardItemList.ItemsParent = l_itemList.transform;
            l_b01.FreeRoamRewardItemList.ItemPrefab = AddRewardItem(l_prefabs);

            GameObject l_unlockerList = AddChild(l_freeRoam, "UnlockerList");
            ECDS2017RewardUnlockerList l_unlockers = l_unlockerList.AddComponent<ECDS2017RewardUnlockerList>();
            l_unlockers.ItemsParent = l_unlockerList.transform;
            // The unlocker template also lives in the prefabs, and the list gets the shared
            // opener.
            l_unlockers.ItemPrefab = AddRewardUnlocker(l_prefabs);
            l_unlockers.RewardOpenerProxy = l_opener;
            l_b01.FreeRoamRewardUnlockerList = l_unlockers;
        }

        /// <summary>
        /// Crates in the drive level, each a trigger the car drives into; their ids tell cluster
        /// and group (hundreds, tens). C06's box materials are CrateMaterial.
        /// </summary>
        public static void AddRewardSpawnPoints(GameObject _level)
        {
            // Each id gives a crate named after it, for example RewardSpawnPoint112. A trigger
            // collider reports the car entering without blocking it. All crates share
            // CrateMaterial.
            foreach (int l_id in new[] { 0, 11, 112, 221, 202 })
            {
                GameObject l_point = AddChild(_level, "RewardSpawnPoint" + l_id);
                l_point.AddComponent<BoxCollider>().isTrigger = true;
                l_point.AddComponent<MeshRenderer>().material = CrateMaterial;
                l_point.AddComponent<RewardSpawnPoint>().Id = l_id;
            }
        }

        /// <summary>
        /// The box opener overlay: tap to open (full open animation, then the first item), reveal
        /// the items one by one or all at once, and the resume list with continue.
        /// </summary>
        private static BoxOpenerProxy AddBoxOpener(GameObject _window, GameObject _prefabs)
        {
            // The overlay starts hidden inside the rewards window.
            GameObject l_object = AddChild(_window, "RewardOpener");
            l_object.SetActive(false);
            BoxOpenerProxy l_opener = l_object.AddComponent<BoxOpenerProxy>();
            // Fill creates the opener's panels and labels first; MoveUnder then sorts them into
            // the tap-to-open, reveal and resume panels.
            Fill(l_opener);
            l_opener.AvailableCars = Cars;
            MoveUnder(l_opener.TapToOpenGO, l_opener, "HeaderTitleLabel", "HeaderSubTitleLabel", "TapToOpenLabel", "ItemCountLabel");
            MoveUnder(l_opener.TapToRevealGO, l_opener, "RevealItemParent", "OpenFasterLabel");
            MoveUnder(l_opener.ResumeGO, l_opener, "ResumeItemParent", "ContinueLabel");
            l_opener.MisteryBox = AddCrateVisual(l_opener.TapToOpenGO, "MisteryBox");
            l_opener.RevealItemPrefab = AddRewardPreview(_prefabs, "RevealItem");
            l_opener.ResumeItemPrefab = AddRewardPreview(_prefabs, "ResumeItem");

            // One tap runs both listeners in order: the full open animation first, then the
            // tap-to-open handling.
            Button l_open = AddChild(l_opener.TapToOpenGO, "OpenButton").AddComponent<Button>();
            l_open.onClick.AddListener(l_opener.OnPlayFullOpenAnimationClick);
            l_open.onClick.AddListener(l_opener.OnTapToOpenClick);
            AddChild(l_opener.TapToRevealGO, "RevealButton").AddComponent<Button>().onClick.AddListener(l_opener.OnTapToRevealClick);
            GameObject l_faster = AddChild(l_opener.TapToRevealGO, "OpenFasterButton");
            l_faster.AddComponent<Button>().onClick.AddListener(l_opener.OnFastRevealClick);
            // The label was moved into TapToRevealGO above. This moves it again into the faster
            // button, which is itself a child of that panel, so it stays inside the panel.
            l_opener.OpenFasterLabel.transform.SetParent(l_faster.transform, false);
            GameObject l_continue = AddChild(l_opener.ResumeGO, "ContinueButton");
            l_continue.AddComponent<Button>().onClick.AddListener(l_opener.OnTapContinueClick);
            l_opener.ContinueLabel.transform.SetParent(l_continue.transform, false);
            // The claim analytics component goes on the continue button's object.
            l_opener.ResumeAnalytics = l_continue.AddComponent<ItemClaimedFireAnalytics>();
            return l_opener;
        }

        /// <summary>
        /// A crate slot of the free-roam inventory, with its unlock button (item_activated).
        /// </summary>
        private static GameObject AddRewardItem(GameObject _prefabs)
        {
            GameObject l_item = AddChild(_prefabs, "RewardItem");
            ECDS2017RewardItemProxy l_proxy = l_item.AddComponent<ECDS2017RewardItemProxy>();
            Fill(l_proxy);
            // Each crate state gets its own label. The crate visual and the unlock button belong
            // to the have state.
            MoveUnder(l_proxy.EmptyParent, l_proxy, "EmptyLabel");
            MoveUnder(l_proxy.HaveParent, l_proxy, "OpenNowLabel");
            l_proxy.MisteryBox = AddCrateVisual(l_proxy.HaveParent, "MisteryBox");
            ItemActivatedFireAnalytics l_analytics = l_item.AddComponent<ItemActivatedFireAnalytics>();
            Button l_unlock = AddButton(l_proxy.HaveParent, "UnlockButton", l_proxy.UnlockLabel);
            // The analytics runs before UnlockClick because listeners fire in the order they are
            // added.
            l_unlock.onClick.AddListener(l_analytics.OnClick);
            l_unlock.onClick.AddListener(l_proxy.UnlockClick);
            return l_item;
        }

        /// <summary>
        /// An unlocking crate: countdown, skips with hard currency or a video (item_time_skipped),
        /// and once ready the claim and the x2 claim with a video.
        /// </summary>
        private static GameObject AddRewardUnlocker(GameObject _prefabs)
        {
            GameObject l_item = AddChild(_prefabs, "RewardUnlocker");
            ECDS2017RewardUnlockerProxy l_proxy = l_item.AddComponent<ECDS2017RewardUnlockerProxy>();
            Fill(l_proxy);
            MoveUnder(l_proxy.EmptyParent, l_proxy, "EmptyLabel");
            // Moving the countdown label and the video skip button under HaveParent makes them
            // follow the have state. The pay button is then nested inside the countdown label's
            // object.
            MoveUnder(l_proxy.HaveParent, l_proxy, "ShowIsReady", "ReadyLabel", "CountDownTimerLabel", "VideoSkipButton");
            l_proxy.MisteryBox = AddCrateVisual(l_proxy.HaveParent, "MisteryBox");
            // The claim and x2 claim buttons sit under ShowIsReady, and each wraps its own label.
            AddButton(l_proxy.ShowIsReady, "ClaimButton", l_proxy.ClaimReadyButtonLabel).onClick.AddListener(l_proxy.FreeClaimClick);
            AddButton(l_proxy.ShowIsReady, "VideoX2Button", l_proxy.VideoX2ButtonLabel).onClick.AddListener(l_proxy.VideoX2Click);
            Button l_pay = AddButton(l_proxy.CountDownTimerLabel.gameObject, "PayHardCurrencyButton", l_proxy.PayHardCurrencyButtonLabel);
            // AddSkipAnalytics returns the currency-skip analytics component, so its OnClick is
            // registered before PayHardCurrencyClick.
            l_pay.onClick.AddListener(AddSkipAnalytics(l_pay, l_proxy, ItemTimeSkippedFireAnalytics.SkipType.CURRENCY).OnClick);
            l_pay.onClick.AddListener(l_proxy.PayHardCurrencyClick);
            // Fill already made the video skip button, so only its label is moved in. The skip
            // analytics again comes before the skip click.
            l_proxy.VideoSkipButtonLabel.transform.SetParent(l_proxy.VideoSkipButton.transform, false);
            l_proxy.VideoSkipButton.onClick.AddListener(AddSkipAnalytics(l_proxy.VideoSkipButton, l_proxy, ItemTimeSkippedFireAnalytics.SkipType.VIDEO).OnClick);
            l_proxy.VideoSkipButton.onClick.AddListener(l_proxy.VideoSkipClick);
            return l_item;
        }

        /// <summary>
        /// Ties the analytics to the button's object, the unlocker it reports on and the kind of
        /// skip.
        /// </summary>
        private static ItemTimeSkippedFireAnalytics AddSkipAnalytics(Button _button, ECDS2017RewardUnlockerProxy _proxy, ItemTimeSkippedFireAnalytics.SkipType _skipWith)
        {
            ItemTimeSkippedFireAnalytics l_analytics = _button.gameObject.AddComponent<ItemTimeSkippedFireAnalytics>();
            l_analytics.SkipWith = _skipWith;
            l_analytics.UnlockerProxy = _proxy;
            return l_analytics;
        }

        /// <summary>
        /// A preview of a reward (blueprint, upgrade points or currency).
        /// </summary>
        private static GameObject AddRewardPreview(GameObject _parent, string _name)
        {
            GameObject l_item = AddChild(_parent, _name);
            RewardCarItemProxy l_proxy = l_item.AddComponent<RewardCarItemProxy>();
            // The effects animator starts disabled, and Fill below leaves it alone because the
            // field already holds an object.
            l_proxy.FxAnimator = l_item.AddComponent<Animator>();
            l_proxy.FxAnimator.enabled = false;
            l_proxy.AvailableCarClasses = CarClasses;
            Fill(l_proxy);
            // Each reward kind has its own group object, and that kind's labels and images move
            // inside it.
            MoveUnder(l_proxy.BlueprintGO, l_proxy, "BlueprintTitleLabel", "CarNameLabel", "CarIcon", "CarImage");
            MoveUnder(l_proxy.UpgradeGO, l_proxy, "UpgradeTitleLabel", "UpgradeTypeLabel", "UpgradeIconLabel", "UpgradeImage");
            MoveUnder(l_proxy.CurrencyGO, l_proxy, "CurrencyTypeLabel", "CurrencyQuantityLabel", "CurrencyIcon", "CurrencyImage");
            l_proxy.BrakeSprite = Sprite("Brake");
            l_proxy.PowerSprite = Sprite("Power");
            l_proxy.HandlingSprite = Sprite("Handling");
            l_proxy.SoftCurrencyIcon = Sprite("Coin icon");
            l_proxy.HardCurrencyIcon = Sprite("Gold icon");
            l_proxy.SoftCurrencyImage = Sprite("Coins");
            l_proxy.HardCurrencyImagen = Sprite("Gold");
            return l_item;
        }

        /// <summary>
        /// A crate's look: a body and a lid image and its animator (closed, small open, open).
        /// </summary>
        private static MisteryBoxVisual AddCrateVisual(GameObject _parent, string _name)
        {
            GameObject l_object = AddChild(_parent, _name);
            MisteryBoxVisual l_box = l_object.AddComponent<MisteryBoxVisual>();
            // Images holds the Body image first and the Lid image second, both children of the
            // crate object.
            l_box.Images = new[] { AddChild(l_object, "Body").AddComponent<Image>(), AddChild(l_object, "Lid").AddComponent<Image>() };
            l_box.BoxAnimator = l_object.AddComponent<Animator>();
            l_box.BoxAnimator.AddState("Closed");
            l_box.BoxAnimator.AddState("SmallOpen");
            l_box.BoxAnimator.AddState("Open");
            l_box.BoxAnimator.AddTransition("Closed", "SmallOpen", "SmallOpen");
            l_box.BoxAnimator.AddTransition(null, "FullOpen", "Open");
            return l_box;
        }

        private static Button AddButton(GameObject _parent, string _name, Component _label)
        {
            GameObject l_button = AddChild(_parent, _name);
            // SetParent with false keeps the label's local position, rotation and scale, so it
            // keeps its layout inside the new button.
            _label.transform.SetParent(l_button.transform, false);
            return l_button.AddComponent<Button>();
        }

        /// <summary>
        /// Puts the objects of the named fields of _owner under _parent.
        /// </summary>
        private static void MoveUnder(GameObject _parent, Component _owner, params string[] _fields)
        {
            foreach (string l_field in _fields)
            {
                // GetField by name finds public fields only. For an unknown name it returns null
                // and GetValue then throws. A value that isn't a Unity object fails the cast.
                Under(_parent, (Object)_owner.GetType().GetField(l_field).GetValue(_owner));
            }
        }
    }
}
