using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Gachas
{
    /// <summary>
    /// A gacha box: its id and the kinds of item it can give.
    /// </summary>
    [Serializable]
    public class GachaBox
    {
        public int Id;
        public List<ItemType> Types = new List<ItemType>();
    }
}
