/*
 * Wires the car-configuration screen and its popup onto the shared assets from BuildAssets. Each
 * paint colour gets a purchase item. The window then gets its buttons, a hidden holder of
 * templates for the requirement, reward and lock rows, and three upgrade panels that notify one
 * another when an upgrade completes. It also gets a paint list whose swatch template is filled
 * with gizmo sprites, and a customization confirm window that shares CarColors with it. AddButton
 * creates a named child button and hooks one handler to it.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Revenue;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        public static B22_CustomizationConfirmWindowConfiguration CustomizationConfirmConfiguration;

        /// <summary>
        /// The paints' purchase items, the car-config window with its three upgrade panels and
        /// its paint list, and the customization confirm popup.
        /// </summary>
        static partial void BuildCarConfig()
        {
            // This loop runs over CarColors.Colors, so BuildAssets must already have filled that
            // list. Each colour and its new purchase item point to each other: the item stores the
            // colour id and the colour stores the item.
            foreach (CarColor l_color in CarColors.Colors)
            {
                CarPaintInAppPurchaseItem l_paint = Asset<CarPaintInAppPurchaseItem>("Paint" + l_color.Id);
                l_paint.Color = l_color.Id;
                // The product name is "paint_" plus the lower-cased enum name, so RED gives
                // "paint_red".
                l_paint.ProductName = "paint_" + l_color.Id.ToString().ToLower();
                l_color.PurchaseItem = l_paint;
            }
            // The same asset is handed to the car-config window below, and the public static field
            // keeps it reachable outside this method.
            CustomizationConfirmConfiguration = Asset<B22_CustomizationConfirmWindowConfiguration>("CustomizationConfirm");

            C03_CarConfigWindowViewController l_config = AddWindow<C03_CarConfigWindowViewController>(WindowId.C03_CarConfig);
            l_config.CarClasses = CarClasses;
            l_config.AvailableCarColors = CarColors;
            l_config.CustomizationConfirmConfiguration = CustomizationConfirmConfiguration;
            Under(l_config.UpgradeButton, l_config.UpgradeButtonLabel);
            Under(l_config.WorkshopButton, l_config.WorkshopButtonLabel);
            Under(l_config.FTUE_Root, l_config.FTUE_UpgradeLabel);
            l_config.UpgradeButton.onClick.AddListener(l_config.Change2UpgradeCamera);
            l_config.WorkshopButton.onClick.AddListener(l_config.Change2CustomizationCamera);
            // AddButton returns the Button, so it can be passed straight to Under together with
            // its label.
            Under(AddButton(l_config.gameObject, "NextButton", l_config.OnNextClickEventHandler), l_config.NextButtonLabel);
            AddButton(l_config.gameObject, "BackButton", l_config.OnTopBackBackClickEventHandler);
            Under(AddNavigationButton(l_config.gameObject, "RewardsButton", WindowId.B01_Rewards), l_config.RewardButtonLabel);

            // The holder is deactivated so the row templates created under it stay inactive; the
            // panels only receive them as prefab references.
            GameObject l_prefabs = AddChild(UIRoot, "C03Prefabs");
            l_prefabs.SetActive(false);
            UpgradeRequirementStatListItem l_requisite = AddChild(l_prefabs, "Requisite").AddComponent<UpgradeRequirementStatListItem>();
            l_requisite.AvailableCars = Cars;
            l_requisite.CarClasses = CarClasses;
            l_requisite.PowerSprite = Sprite("Power");
            l_requisite.BrakeSprite = Sprite("Brakes");
            l_requisite.ControlSprite = Sprite("Control");
            l_requisite.BlackAndWhiteMaterial = new Material { name = "BlackAndWhite" };
            // The sprite assignments below dereference NotFullFilledImage and FullFilledImage,
            // which this method never assigns, so they must stay after Fill.
            Fill(l_requisite);
            l_requisite.NotFullFilledImage.sprite = Sprite("Short");
            l_requisite.FullFilledImage.sprite = Sprite("Held");
            Under(l_requisite.UpgradeCardGO, l_requisite.UpgradeTitleLabel, l_requisite.UpgradeNameLabel, l_requisite.UpgradeIcon, l_requisite.UpgradeBackground, l_requisite.UpgradeSprite);
            Under(l_requisite.BlueprintCardGO, l_requisite.BlueprintTitleLabel, l_requisite.BlueprintCarNameLabel, l_requisite.BlueprintBackground, l_requisite.BlueprintCarSprite, l_requisite.BlueprintCarTypeIcon);
            RewardStatListItem l_reward = AddChild(l_prefabs, "Reward").AddComponent<RewardStatListItem>();
            Fill(l_reward);
            Under(l_reward.StatGO, l_reward.StatIcon, l_reward.StatNameLabel, l_reward.StatLevelLabel, l_reward.StatLevelValueLabel);
            Under(l_reward.RankGO, l_reward.RankTitleLabel, l_reward.RankValueLabel);
            l_reward.RankGO.SetActive(false);
            LockByStatListItem l_lock = AddChild(l_prefabs, "LockByStat").AddComponent<LockByStatListItem>();
            Fill(l_lock);
            l_lock.IsFullFilledGO.AddComponent<Image>().sprite = Sprite("Reached");

            // Creates one panel per stat (POWER, BRAKE and HANDLING), each a child of
            // UpgradeRootGO sharing the three row templates. Both currency buttons call the same
            // purchase handler, and a completed upgrade updates the car's rank on the window.
            UpgradeStatListItem[] l_panels = new[] { UpgradeType.POWER, UpgradeType.BRAKE, UpgradeType.HANDLING }.Select(_stat =>
            {
                UpgradeStatListItem l_panel = AddChild(l_config.UpgradeRootGO, _stat.ToString()).AddComponent<UpgradeStatListItem>();
                l_panel.UpgradeType = _stat;
                l_panel.RequisitePrefab = l_requisite.gameObject;
                l_panel.RewardPrefab = l_reward.gameObject;
                l_panel.LockByStatPrefab = l_lock.gameObject;
                Fill(l_panel);
                Under(l_panel.ParentNoMaxLevel, l_panel.RequisitesHeader, l_panel.RequisitesPlaceHolder, l_panel.RewardTitleLabel, l_panel.LevelPlaceHolder, l_panel.RankPlaceHolder);
                Under(l_panel.ParentLock, l_panel.LockTitleLabel, l_panel.LockByStat1PlaceHolder, l_panel.LockBySeparator, l_panel.LockByStat2PlaceHolder, l_panel.LockByEmptyStatsLabel);
                Under(l_panel.SoftCurrencyPurchaseButton, l_panel.SoftCurrencyPurchasePriceLabel);
                Under(l_panel.HardCurrencyPurchaseButton, l_panel.HardCurrencyPurchasePriceLabel);
                Under(l_panel.ParentUnlock, l_panel.UnlockTitleLabel, l_panel.SoftCurrencyPurchaseButton, l_panel.HardCurrencyPurchaseButton);
                Under(l_panel.ParentMaxLevel, l_panel.MaxLevelLabel);
                l_panel.SoftCurrencyPurchaseButton.onClick.AddListener(l_panel.OnPurchaseUpgradeClickHandle);
                l_panel.HardCurrencyPurchaseButton.onClick.AddListener(l_panel.OnPurchaseUpgradeClickHandle);
                l_panel.OnUpgradeCompletedEvent.AddListener(l_config.UpdateCarRank);
                return l_panel;
            }).ToArray();
            // ToArray has created each panel once. Here each panel's completion event is wired to
            // the handlers of the two other panels but never to its own. Without ToArray, the lazy
            // Select would run again on each pass and build new panels, and the inequality test
            // would then never skip anything.
            foreach (UpgradeStatListItem l_panel in l_panels)
            {
                foreach (UpgradeStatListItem l_other in l_panels.Where(_p => _p != l_panel))
                {
                    l_panel.OnUpgradeCompletedEvent.AddListener(l_other.OnUpgradeCompletedEventHandler);
                }
            }

            // The paint list lives under WorkshopRootGO and uses its own transform as the parent
            // for its items; its single "Color" child is the inactive item template.
            l_config.CarColorList = AddChild(l_config.WorkshopRootGO, "CarColorList").AddComponent<CarColorList>();
            l_config.CarColorList.CarColors = CarColors;
            l_config.CarColorList.ItemsParent = l_config.CarColorList.transform;
            l_config.CarColorList.ItemPrefab = AddChild(l_config.CarColorList.gameObject, "Color");
            l_config.CarColorList.ItemPrefab.SetActive(false);
            l_config.CarColorList.OnCarColorChangeEvent.AddListener(l_config.OnCarColorChangeEventHandle);
            CarColorProxy l_swatch = l_config.CarColorList.ItemPrefab.AddComponent<CarColorProxy>();
            l_swatch.AvailableCars = Cars;
            Fill(l_swatch);
            // Each gizmo gets an Image whose sprite name is the gizmo's object name with "Gizmo"
            // removed, so an object named "LockedGizmo" would load the sprite "Locked". Fill runs
            // first because these RectTransforms are read from the swatch only after it.
            foreach (RectTransform l_gizmo in new[] { l_swatch.SelectedGizmo, l_swatch.LockedGizmo, l_swatch.ActiveGizmo, l_swatch.StockGizmo })
            {
                l_gizmo.gameObject.AddComponent<Image>().sprite = Sprite(l_gizmo.name.Replace("Gizmo", string.Empty));
            }
            Under(l_swatch.StockGizmo, l_swatch.StockLabel);
            Under(l_config.BuyPaintGameObject, l_config.BuyPaintLabel, l_config.BuyPaintPriceLabel);
            l_config.BuyPaintGameObject.AddComponent<Button>().onClick.AddListener(l_config.OnPurchaseColorClick);
            Under(l_config.ApplyPaintButton, l_config.ApplyPaintLabel);
            l_config.ApplyPaintButton.onClick.AddListener(l_config.OnApplyColorChangeClick);
            // WorkshopRootGO receives its title, the buy-paint object and the apply button last,
            // after their own Under calls.
            Under(l_config.WorkshopRootGO, l_config.WorkshopTitleLabel, l_config.BuyPaintGameObject, l_config.ApplyPaintButton);

            // The confirm window reads the same CarColors asset as the car-config window. Each of
            // its three buttons goes to its own handler: apply, purchase and discard.
            B22_CustomizationConfirmWindowViewController l_confirm = AddWindow<B22_CustomizationConfirmWindowViewController>(WindowId.B22_CustomizationConfirm);
            l_confirm.AvailableCarColors = CarColors;
            Under(l_confirm.ApplyButton, l_confirm.ApplyLabel, l_confirm.ApplyButtonLabel);
            Under(l_confirm.PurchaseButton, l_confirm.PaintLabel, l_confirm.PurchaseButtonLabel);
            l_confirm.ApplyButton.onClick.AddListener(l_confirm.OnApplyColorClickEventHandler);
            l_confirm.PurchaseButton.onClick.AddListener(l_confirm.OnPurchaseColorClickEventHandler);
            Under(AddButton(l_confirm.gameObject, "DiscardButton", l_confirm.OnDiscardClickEventHandler), l_confirm.RightButtonLabel);
        }

        /// <summary>
        /// Creates a child named _name under _parent, adds a Button to it and adds _handler to its
        /// onClick. It returns the button so callers can pass it to Under or keep it.
        /// </summary>
        private static Button AddButton(GameObject _parent, string _name, UnityAction _handler)
        {
            Button l_button = AddChild(_parent, _name).AddComponent<Button>();
            l_button.onClick.AddListener(_handler);
            return l_button;
        }
    }
}
