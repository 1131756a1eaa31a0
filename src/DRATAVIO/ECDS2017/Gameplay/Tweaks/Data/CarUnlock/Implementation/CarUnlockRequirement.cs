using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUnlock.Implementation
{
    /// <summary>
    /// The ways to buy a car: each requirement is one price (soft currency, hard currency or
    /// blueprints of the car), any of which buys it.
    /// </summary>
    [Serializable]
    public class CarUnlockRequirement
    {
        public List<Requirement> Requirements = new List<Requirement>();
    }
}
