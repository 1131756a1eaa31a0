using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// A paint: its id, its colour and the shop item that sells it.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Car Color")]
    public class CarColor : ScriptableObject
    {
        public CarColorType Id;
        public Color Color;
        public InAppPurchaseItem PurchaseItem;
    }
}
