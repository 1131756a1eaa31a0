using GameLibrary.Core.Data.Attributes;
using GameLibrary.Core.Addons.Data;

namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Data
{
    /// <summary>
    /// Has no fields of its own and is created by the backend addon's CreateAddonData.
    /// </summary>
    [DataClass("Heyzap Addon Data")]
    public class HeyzapAddonData : AddonData
    {
    }//end public class HeyzapAddonData : AddonData

}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Data
