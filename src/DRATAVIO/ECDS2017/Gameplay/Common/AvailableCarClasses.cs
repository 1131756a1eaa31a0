using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// The icons of the car classes.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Available Car Classes")]
    public class AvailableCarClasses : ScriptableObject
    {
        /// <summary>
        /// One icon per class, in the order of CarClassType.
        /// </summary>
        public Sprite[] Sprites;

        public Sprite GetSprite4CarClassType(CarClassType _carClass)
        {
            return Sprites[(int)_carClass];
        }
    }
}
