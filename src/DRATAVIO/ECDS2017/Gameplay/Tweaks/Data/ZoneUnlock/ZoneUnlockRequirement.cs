using System;
using System.Collections.Generic;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock
{
    /// <summary>
    /// The conditions that unlock a zone; a free zone has none.
    /// </summary>
    [Serializable]
    public class ZoneUnlockRequirement
    {
        public List<Requirement> Requirements = new List<Requirement>();
    }
}
