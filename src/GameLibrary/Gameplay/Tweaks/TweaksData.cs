using System;

namespace GameLibrary.Gameplay.Tweaks
{
    /// <summary>
    /// The game-balance data; the game derives its own class, which the tweaks addon loads.
    /// </summary>
    [Serializable]
    public class TweaksData
    {
    }
}
