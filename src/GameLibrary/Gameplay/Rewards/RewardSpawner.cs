using System;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using UnityEngine;

namespace GameLibrary.Gameplay.Rewards
{
    /// <summary>
    /// The game's maker of crates: the crate of a spawn point, the gacha offers and the sprites a
    /// crate shows.
    /// </summary>
    public abstract class RewardSpawner : ScriptableObject
    {
        public abstract Sprite[] SelectSprite(RewardItem _item);

        /// <summary>
        /// The crate the car picks up at the spawn point.
        /// </summary>
        public abstract RewardItemMisteryBox PickUp(RewardSpawnPoint _spawnPoint);

        /// <summary>
        /// A new gacha offer, on sale from _now.
        /// </summary>
        public abstract GachaUnlocker CreateGacha(DateTime _now);
    }
}
