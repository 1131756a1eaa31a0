/*
 * Looks up a car's info asset, and its picture, by CarType among the cars set in the editor.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// Every car of the game.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Available Cars")]
    public class AvailableCars : ScriptableObject
    {
        public CarInfo[] Cars;

        public CarInfo GetCarInfo4CarType(CarType _carType)
        {
            return Cars.FirstOrDefault(_c => _c.CarType == _carType);
        }

        public Sprite GetSprite4CarType(CarType _carType)
        {
            // Expects Cars to hold a car of that type, since the sprite is read straight from the
            // lookup's result.
            return GetCarInfo4CarType(_carType).CarSprite;
        }
    }
}
