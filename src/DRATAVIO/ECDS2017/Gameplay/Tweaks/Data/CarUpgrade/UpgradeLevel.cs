using System;
using System.Collections.Generic;
using System.Linq;
using DRATAVIO.ECDS2017.SaveGame.Data;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade
{
    /// <summary>
    /// One level of a stat: what it takes to reach it and the rank it adds.
    /// </summary>
    [Serializable]
    public class UpgradeLevel
    {
        public List<Requirement> Requirements = new List<Requirement>();
        public int RankIncrement;

        /// <summary>
        /// When every requirement is met, takes every currency cost from the wallet and returns
        /// true; otherwise takes nothing.
        /// </summary>
        public bool Consume(ECDS2017Wallet _wallet, CarData _carData)
        {
            if (!Requirements.All(_r => _r.IsFullFilled(_wallet, _carData)))
            {
                return false;
            }
            foreach (Requirement l_requirement in Requirements)
            {
                string l_currency = l_requirement.GetCurrencyName(_carData.CarType);
                if (l_currency != null)
                {
                    _wallet.SpendOfCurrency(l_currency, (uint)l_requirement.Quantity);
                }
            }
            return true;
        }
    }
}
