/*
 * Looks up a paint asset by its CarColorType id in a list filled in the editor.
 */
using System.Collections.Generic;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// Every paint of the game.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Available Car Colors")]
    public class AvailableCarColors : ScriptableObject
    {
        public List<CarColor> Colors = new List<CarColor>();

        public CarColor GetCarColor4CarColor(CarColorType _color)
        {
            // Returns the first paint with that Id, or null when none matches.
            return Colors.FirstOrDefault(_c => _c.Id == _color);
        }
    }
}
