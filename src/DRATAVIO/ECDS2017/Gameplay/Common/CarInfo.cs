using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// A car of the garage: its id, its picture and the paint it comes with.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Car Info")]
    public class CarInfo : ScriptableObject
    {
        private static readonly string[] s_displayNames = { "Classic Coupe", "Light Roadster", "Sport GT", "Offroad Truck" };

        public CarType CarType;
        public Sprite CarSprite;
        public CarColorType StockColor;

        /// <summary>
        /// The car's name as shown; car names are not translated.
        /// </summary>
        public static string GetDisplayName(CarType _carType)
        {
            return s_displayNames[(int)_carType];
        }
    }
}
