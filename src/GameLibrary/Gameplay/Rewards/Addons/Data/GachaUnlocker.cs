using System;
using System.Text.Json.Serialization;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons.Data
{
    /// <summary>
    /// A gacha offer: a crate sold for hard or soft currency until ExpiryDate. UserIdData is the
    /// id of the gacha's definition in the game's tweaks.
    /// </summary>
    [Serializable]
    public class GachaUnlocker : RewardUnlocker
    {
        public int UserIdData;
        public uint RequiredHardCurrency2Unlock;
        public uint RequiredSoftCurrency2Unlock;
        public DateTime ExpiryDate;

        [JsonIgnore]
        public bool CanUseHardCurrency
        {
            get
            {
                return RequiredHardCurrency2Unlock > 0;
            }
        }

        [JsonIgnore]
        public bool CanUseSoftCurrency
        {
            get
            {
                return RequiredSoftCurrency2Unlock > 0;
            }
        }

        /// <summary>
        /// True when the current wallet holds the price, in hard currency if the gacha takes it,
        /// else in soft currency.
        /// </summary>
        [JsonIgnore]
        public override bool CanBeClaim
        {
            get
            {
                Wallet l_wallet = GameApp.Instance.UserMgr.GetCurrentUser.Wallet;
                if (CanUseHardCurrency)
                {
                    return l_wallet.HasOfCurrencyAtLeast("Hard", RequiredHardCurrency2Unlock);
                }
                return CanUseSoftCurrency && l_wallet.HasOfCurrencyAtLeast("Soft", RequiredSoftCurrency2Unlock);
            }
        }

        public bool HasExpired()
        {
            return ExpiryDate <= GetNow();
        }
    }
}
