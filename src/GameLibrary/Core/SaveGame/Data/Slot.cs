using System;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// One save slot of a user; the game derives its own slot from it.
    /// </summary>
    [Serializable]
    public class Slot
    {
    }
}
