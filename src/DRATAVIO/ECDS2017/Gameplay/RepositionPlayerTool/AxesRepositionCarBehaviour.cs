using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.RepositionPlayerTool
{
    /// <summary>
    /// The repositioning component of the player's car.
    /// </summary>
    public class AxesRepositionCarBehaviour : MonoBehaviour
    {
    }
}
