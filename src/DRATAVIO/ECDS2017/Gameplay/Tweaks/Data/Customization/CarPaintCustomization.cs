using System;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Customization
{
    /// <summary>
    /// The price of a paint.
    /// </summary>
    [Serializable]
    public class CarPaintCustomization
    {
        public uint SoftCurrenctPrice;
    }
}
