/*
 * Turns a car class into its translated name through a fixed table of translation keys.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.UI.Localization;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// The car classes' names.
    /// </summary>
    public class CarClass
    {
        /// <summary>
        /// Indexed by the enum's number, so the six keys must follow CarClassType's order: SPORT
        /// (2) gives STR_CLASS_SPORT.
        /// </summary>
        private static readonly string[] s_keys = { "STR_CLASS_CLASSIC", "STR_CLASS_LIGHTWEIGHT", "STR_CLASS_SPORT", "STR_CLASS_ELECTRIC", "STR_CLASS_HYPERCAR", "STR_CLASS_OFFROAD" };

        public static string GetDisplayName(TranslationManager _translationMgr, CarClassType _carClass)
        {
            return _translationMgr.GetString(s_keys[(int)_carClass]);
        }
    }
}
