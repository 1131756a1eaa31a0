using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Store
{
    /// <summary>
    /// The two soft-currency packs offered to a player who misses at most RequiredAmount; INVALID
    /// is an empty place.
    /// </summary>
    [Serializable]
    public class RecommendedSoftCurrencyPack
    {
        public uint RequiredAmount;
        public PackSoftCurrencyType Pack1;
        public PackSoftCurrencyType Pack2;
    }
}
