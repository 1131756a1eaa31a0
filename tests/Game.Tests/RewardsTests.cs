/*
 * Tests reward crates and the gacha box. Start takes a new user from the welcome screen through
 * garage, car setup and mode selection into the drive level. DRIVE_INTO plus a spawn id moves the
 * coupe into that spawn point and picks up its crate, and StartWithCrates does this for each id
 * before opening the rewards screen's free-roam tab. Results are read from the printed dump and
 * from the reward backend addon's user data through Rewards. Some tests skip the screens and call
 * the unlock, claim and skip methods on that data and its unlockers directly.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RewardsTests
    {
        private const string FREE_ROAM = "UI/B01_Rewards/FreeRoam/";
        private const string OPENER = "UI/B01_Rewards/RewardOpener/";
        /// <summary>
        /// Ends at the spawn point's name prefix, so appending an id such as 112 targets the object
        /// named RewardSpawnPoint112.
        /// </summary>
        private const string DRIVE_INTO = "Drive/Downtown/CLASSIC_COUPE(Clone) DriveInto Drive/RewardSpawnPoint";

        /// <summary>
        /// The start (a new user with 1500 soft and 10 hard currency) driving in the drive level.
        /// </summary>
        private static GameRun Start()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2", "click UI/C01_WelcomeScreen/TapToContinueButton", "click UI/C02_Garage/NextButton", "click UI/C03_CarConfig/NextButton", "click UI/A03_ModeSelectionZones/NextButton", "wait 3");
            return l_run;
        }

        /// <summary>
        /// Picks up the crates of these spawn points and opens the free-roam tab.
        /// </summary>
        private static GameRun StartWithCrates(params int[] _spawnPoints)
        {
            GameRun l_run = Start();
            foreach (int l_id in _spawnPoints)
            {
                // Each pickup is its own tap, and crates are collected in the order the ids are
                // given.
                l_run.Tap(DRIVE_INTO + l_id);
            }
            // The reward notification opens the rewards screen, and the second click switches it
            // to the free-roam tab that the tests below check.
            l_run.Tap("click UI/C06_ActionPhase/RewardNotificationGO", "click UI/B01_Rewards/ShowFreeRoamButton");
            return l_run;
        }

        private static RewardAddonUserData Rewards()
        {
            return ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).GetUserData();
        }

        private static Wallet Wallet()
        {
            return GameApp.Instance.UserMgr.GetCurrentUser.Wallet;
        }

        [Fact]
        public void DrivingIntoACratePicksItUpUntilTheSlotsAreFull()
        {
            GameRun l_run = Start();
            // Five crates are driven into but only four are held. The fifth, at 202, is refused
            // with an inventory-full label and its object stays in the scene.
            string l_out = l_run.Tap(DRIVE_INTO + "112", DRIVE_INTO + "0", DRIVE_INTO + "11", DRIVE_INTO + "221", DRIVE_INTO + "202", "screen");
            Assert.Contains("UI/C06_ActionPhase/InventoryFullParent/InventoryFullLabel: Inventory full", l_out);
            Assert.Contains("[analytics] item_collected vehicle_id=0 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=DOWNTOWN spawn_id=112 cluster=1 group_item=1", l_out);
            // A collected crate's spawn object is removed, so driving into 112 again finds
            // nothing.
            Assert.Contains("[car] no object Drive/RewardSpawnPoint112", l_run.Tap(DRIVE_INTO + "112"));
            Assert.Equal(4, Rewards().PendingRewardCount);
            Assert.NotNull(GameObject.Find("Drive/RewardSpawnPoint202"));
        }

        [Fact]
        public void FreeRoamCrateCountsDownThenItsClaimOpensTheBoxOpener()
        {
            GameRun l_run = StartWithCrates(112);
            Assert.Contains(FREE_ROAM + "ItemList/RewardItem1/EmptyParent/EmptyLabel: Empty slot", l_run.Tap("screen"));
            string l_out = l_run.Tap("click " + FREE_ROAM + "ItemList/RewardItem0/HaveParent/UnlockButton", "screen");
            // Unlocking starts a 600-second timer for crate_1, which already reads 00:09:59 when
            // the screen is dumped. After waiting 600 the crate is ready, and its claim button
            // opens the box opener.
            Assert.Contains("[analytics] item_activated spawn_id=112 box_id=crate_1 timer=600", l_out);
            Assert.Contains(FREE_ROAM + "UnlockerList/RewardUnlocker0/HaveParent/CountDownTimerLabel: 00:09:59", l_out);
            Assert.Contains("RewardUnlocker0/HaveParent/ReadyLabel: Ready", l_run.Tap("wait 600", "screen"));
            Assert.Contains(OPENER + "TapToOpenGO/TapToOpenLabel: Tap to open", l_run.Tap("click " + FREE_ROAM + "UnlockerList/RewardUnlocker0/HaveParent/ShowIsReady/ClaimButton", "screen"));
        }

        [Fact]
        public void SkipsMakeCratesReadyAndTheBoxOpenerRevealsItemsOneByOneThenContinueClaimsThem()
        {
            GameRun l_run = StartWithCrates(112, 11);
            // The unlock button of item 0 is clicked twice and two unlockers result, so the second
            // crate takes the first item slot once the first crate leaves it. One unlocker is
            // skipped with hard currency and the other with a rewarded video.
            string l_out = l_run.Tap("click " + FREE_ROAM + "ItemList/RewardItem0/HaveParent/UnlockButton", "click " + FREE_ROAM + "ItemList/RewardItem0/HaveParent/UnlockButton",
                "click " + FREE_ROAM + "UnlockerList/RewardUnlocker0/HaveParent/CountDownTimerLabel/PayHardCurrencyButton", "click " + FREE_ROAM + "UnlockerList/RewardUnlocker1/HaveParent/VideoSkipButton", "screen");
            Assert.Contains("[analytics] item_time_skipped box_id=crate_1 timer=600 skip_type=hc time_skiped=59", l_out);
            Assert.Contains("[analytics] item_time_skipped box_id=crate_2 timer=600 skip_type=ad", l_out);
            Assert.Contains("[ads] incentivized show", l_out);
            // The hard-currency skip spends all 10 hard currency the new user started with.
            Assert.Equal(0u, Wallet().GetQuantityOfCurrency("Hard"));
            Assert.Contains("RewardUnlocker1/HaveParent/ReadyLabel: Ready", l_out);
            l_run.Tap("click " + FREE_ROAM + "UnlockerList/RewardUnlocker0/HaveParent/ShowIsReady/ClaimButton");
            // The coin quantity is read from the first pending crate's mystery box, so the checks
            // below follow whatever amount that box holds rather than a fixed number.
            uint l_coins = ((RewardItemCurrency)((RewardItemMisteryBox)Rewards().Pending2ClaimRewards[0].Reward).Rewards[0]).Quantity;
            // Opening shows the first item, the coins. Two reveals reach the blueprint, and a
            // third reveal brings up Continue.
            Assert.Contains(OPENER + "TapToRevealGO/RevealItemParent/RevealItem(Clone)/CurrencyGO/CurrencyQuantityLabel: " + l_coins, l_run.Tap("click " + OPENER + "TapToOpenGO/OpenButton", "screen"));
            Assert.Contains("RevealItem(Clone)/BlueprintGO/CarNameLabel: Light Roadster", l_run.Tap("click " + OPENER + "TapToRevealGO/RevealButton", "click " + OPENER + "TapToRevealGO/RevealButton", "screen"));
            Assert.Contains(OPENER + "ResumeGO/ContinueButton/ContinueLabel: Continue", l_run.Tap("click " + OPENER + "TapToRevealGO/RevealButton", "screen"));
            l_out = l_run.Tap("click " + OPENER + "ResumeGO/ContinueButton", "screen");
            // Continue claims the crate, closes the opener and logs all three items. Coins become
            // 1500 plus the box amount, Light Roadster gets 5 blueprints, and one crate stays
            // pending.
            Assert.Contains("[analytics] item_claimed box_id=crate_1 open_type=normal reward_id_type_1=sc reward_id_1=0 reward_quantity_1=" + l_coins + " reward_id_type_2=up reward_id_2=1 reward_quantity_2=5 reward_id_type_3=bp reward_id_3=1 reward_quantity_3=5", l_out);
            Assert.DoesNotContain(OPENER, l_out);
            Assert.Equal(1500 + l_coins, Wallet().GetQuantityOfCurrency("Soft"));
            Assert.Equal(5u, Wallet().GetQuantityOfCurrency(ECDS2017Wallet.GetBlueprintCurrencyName(CarType.LIGHT_ROADSTER)));
            Assert.Equal(1, Rewards().PendingRewardCount);
        }

        [Fact]
        public void GachaIsBoughtWithItsPriceOpenedAndReplacedAndIsDisabledWhenUnaffordable()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2", "click UI/C01_WelcomeScreen/TapToContinueButton");
            // The price is taken from the first gacha in the inventory, so the labels and balances
            // below are checked against that value.
            GachaUnlocker l_gacha = Rewards().GachaInventory[0];
            string l_price = l_gacha.RequiredHardCurrency2Unlock.ToString();
            l_run.Tap("click UI/C02_Garage/RewardButton");
            Assert.Contains("UI/B01_Rewards/Gacha/GachaPurchaseButton/GachaPriceLabel: " + l_price, l_run.Tap("screen"));
            // With only 10 hard currency the buy button is not interactable. After 100 more hard
            // currency, the screen is closed and reopened before buying.
            Assert.Contains("is not interactable", l_run.Tap("click UI/B01_Rewards/Gacha/GachaPurchaseButton"));
            Wallet().EarnOfCurrency("Hard", 100);
            string l_out = l_run.Tap("click UI/B01_Rewards/CloseButton", "click UI/C02_Garage/RewardButton", "click UI/B01_Rewards/Gacha/GachaPurchaseButton", "screen");
            Assert.Contains("[analytics] gacha_bought box_id=gacha_" + l_gacha.UserIdData + " box_price=" + l_price + " currency_type=HARD_CURRENCY", l_out);
            Assert.Contains(OPENER + "TapToOpenGO/TapToOpenLabel: Tap to open", l_out);
            // The purchase takes the gacha's price from the 110 hard currency.
            Assert.Equal(110 - l_gacha.RequiredHardCurrency2Unlock, Wallet().GetQuantityOfCurrency("Hard"));
            l_run.Tap("click " + OPENER + "TapToOpenGO/OpenButton", "click " + OPENER + "TapToRevealGO/OpenFasterButton", "click " + OPENER + "ResumeGO/ContinueButton");
            // Opening, the open-faster button and Continue finish the gacha. A new gacha replaces
            // it, and the screen shows that new gacha's price.
            Assert.NotSame(l_gacha, Rewards().GachaInventory[0]);
            Assert.Contains("GachaPriceLabel: " + Rewards().GachaInventory[0].RequiredHardCurrency2Unlock, l_run.Tap("screen"));
        }

        [Fact]
        public void CratesAreClaimedOnlyWhenReadyAndTwiceWithTheDoubleFlagAndTheGachaRenewsOnExpiry()
        {
            GameRun l_run = Start();
            l_run.Tap(DRIVE_INTO + "11");
            RewardAddonUserData l_data = Rewards();
            RewardUnlocker l_crate = l_data.Pending2ClaimRewards[0];
            GachaUnlocker l_gacha = l_data.GachaInventory[0];
            // Neither a collected crate nor the gacha can be claimed before it is ready. The crate
            // still cannot be claimed right after StartUnlock, while its timer runs.
            Assert.False(l_data.ClaimRewardFromUnlocker(l_crate));
            Assert.False(l_data.ClaimGachaFromUnlocker(l_gacha));
            ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).StartUnlock(l_crate.Reward);
            Assert.False(l_data.ClaimRewardFromUnlocker(l_crate));
            // Skipping the time makes the crate ready. With the double flag set, the claim
            // succeeds and SPORT_GT ends with 10 blueprints.
            l_crate.SkipTime();
            l_crate.ShouldGiveDoubleQuantity = true;
            Assert.True(l_data.ClaimRewardFromUnlocker(l_crate));
            Assert.Equal(10u, Wallet().GetQuantityOfCurrency(ECDS2017Wallet.GetBlueprintCurrencyName(CarType.SPORT_GT)));
            // An hour later the first gacha has been replaced, and the inventory holds exactly one
            // new gacha.
            l_run.Tap("wait 3600");
            Assert.NotSame(l_gacha, Assert.Single(l_data.GachaInventory));
        }
    }
}
