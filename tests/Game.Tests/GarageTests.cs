using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Tweaks.Addons;
using Xunit;

namespace Game.Tests
{
    public class GarageTests
    {
        [Fact]
        public void WalletSpendsOnlyWhatItHoldsAndReportsEarnings()
        {
            ECDS2017Wallet l_wallet = new ECDS2017Wallet(100, 5);
            List<string> l_changes = new List<string>();
            l_wallet.OnCurrencyChangeEvent.AddListener(l_changes.Add);
            Assert.False(l_wallet.SpendOfCurrency(ECDS2017Wallet.HARD_CURRENCY, 6));
            Assert.Equal(5u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.HARD_CURRENCY));
            l_wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 1);
            Assert.Equal(new[] { ECDS2017Wallet.UPGRADE_POINT_POWER }, l_changes);
        }

        [Fact]
        public void UpgradeCostIsPaidWholeOrNotAtAll()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 1");
            ECDS2017TweaksData l_tweaks = (ECDS2017TweaksData)((TweaksBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
            UpgradeLevel l_level = l_tweaks.GetUpgradeRequisitesForStatAndLevel(CarType.CLASSIC_COUPE, UpgradeType.POWER, 0);
            ECDS2017Wallet l_wallet = new ECDS2017Wallet(1500, 0);
            CarData l_car = new CarData { CarType = CarType.CLASSIC_COUPE };
            Assert.False(l_level.Consume(l_wallet, l_car));
            Assert.Equal(1500u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY));
            l_wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 1);
            Assert.True(l_level.Consume(l_wallet, l_car));
            Assert.Equal(1400u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY));
            Assert.Equal(0u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER));
        }
    }
}
