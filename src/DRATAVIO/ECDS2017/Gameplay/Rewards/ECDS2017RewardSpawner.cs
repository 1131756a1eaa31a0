using GameLibrary.Gameplay.Rewards;

namespace DRATAVIO.ECDS2017.Gameplay.Rewards
{
    /// <summary>
    /// The game's reward spawner.
    /// </summary>
    public abstract class ECDS2017RewardSpawner : RewardSpawner
    {
    }
}
