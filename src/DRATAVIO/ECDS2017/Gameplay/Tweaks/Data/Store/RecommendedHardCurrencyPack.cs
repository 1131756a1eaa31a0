using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Store
{
    /// <summary>
    /// The two hard-currency packs offered to a player who misses at most RequiredAmount; INVALID
    /// is an empty place.
    /// </summary>
    [Serializable]
    public class RecommendedHardCurrencyPack
    {
        public uint RequiredAmount;
        public PackHardCurrencyType Pack1;
        public PackHardCurrencyType Pack2;
    }
}
