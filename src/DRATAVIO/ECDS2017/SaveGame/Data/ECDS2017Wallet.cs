using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;

namespace DRATAVIO.ECDS2017.SaveGame.Data
{
    /// <summary>
    /// The game's wallet: hard and soft currency, the upgrade points of each stat and the
    /// blueprints of each car.
    /// </summary>
    [Serializable]
    public class ECDS2017Wallet : Wallet
    {
        public const string HARD_CURRENCY = "Hard";
        public const string SOFT_CURRENCY = "Soft";
        public const string UPGRADE_POINT_BRAKE = "Upgrade Point Brake";
        public const string UPGRADE_POINT_HANDLING = "Upgrade Point Handling";
        public const string UPGRADE_POINT_POWER = "Upgrade Point Power";

        public ECDS2017Wallet()
        {
        }

        public ECDS2017Wallet(uint _softCurrency, uint _hardCurrency)
        {
            Currencies[SOFT_CURRENCY] = _softCurrency;
            Currencies[HARD_CURRENCY] = _hardCurrency;
        }

        public static string GetBlueprintCurrencyName(CarType _carType)
        {
            return "Blueprint " + _carType;
        }

        /// <summary>
        /// As HasOfCurrencyAtLeast; when soft or hard currency is short and _showNotEnough is
        /// true, it also opens the not-enough-currency popup for the missing amount.
        /// </summary>
        public bool HasOfCurrencyAtLeast(string _currency, uint _amount, bool _showNotEnough)
        {
            bool l_has = HasOfCurrencyAtLeast(_currency, _amount);
            if (!l_has && _showNotEnough && (_currency == SOFT_CURRENCY || _currency == HARD_CURRENCY))
            {
                B14_NotEnoughCurrencyWindowConfiguration l_config = ScriptableObject.CreateInstance<B14_NotEnoughCurrencyWindowConfiguration>();
                l_config.CurrencyType = _currency == SOFT_CURRENCY ? PriceType.SOFT_CURRENCY : PriceType.HARD_CURRENCY;
                l_config.RequiredAmount = _amount - GetQuantityOfCurrency(_currency);
                UIBackendAddon l_uiAddon = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
                l_uiAddon.WindowManager.NavigateTo(WindowId.B14_NotEnoughCurrency, l_config, NavigationActionPriority.ExecuteIfReady);
            }
            return l_has;
        }
    }
}
