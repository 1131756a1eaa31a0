/*
 * An asset made from the editor's Create menu, holding the product list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    /// <summary>
    /// Every product sold.
    /// </summary>
    [CreateAssetMenu(menuName = "Game Library/Revenue/InApp/Catalog")]
    public sealed class InAppPurchaseCatalog : ScriptableObject
    {
        /// <summary>
        /// The in-app addon checks the time-limited items in this list once a second.
        /// </summary>
        public List<InAppPurchaseItem> Products = new List<InAppPurchaseItem>();
    }
}
