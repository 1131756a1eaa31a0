using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Gachas
{
    /// <summary>
    /// A gacha box: its id, the kinds of item it can give and its price in hard or soft currency
    /// (0: not sold for that currency).
    /// </summary>
    [Serializable]
    public class GachaBox
    {
        public int Id;
        public List<ItemType> Types = new List<ItemType>();
        public uint HardCurrencyPrice;
        public uint SoftCurrencyPrice;
    }
}
