using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
    /// <summary>
    /// Analytics action sent when bought a car customization.
    /// </summary>
    public class CarCustomizationBoughtAnalyticsAction : ECDS2017AnalyticsAction
    {
        /* The car id; never null */
        private readonly CarType m_carId;
        /* The customization id; never null or empty */
        private readonly string m_customizationId;
        /* The currency used to buy the customization; never null */
        private readonly PriceType m_currency;
        /* The price; cannot be negative */
        private readonly uint m_price;
        
        /// <summary>
        /// Creates a new CarCustomizationBoughtAnalyticsAction with the given params
        /// </summary>
        /// <param name="_carId">the car id</param>
        /// <param name="_customizationId">the customization id</param>
        /// <param name="_currency">the currency type</param>
        /// <param name="_price">the price paid</param>
        public CarCustomizationBoughtAnalyticsAction(CarType _carId, string _customizationId, PriceType _currency, uint _price)
        {
            // The price is unsigned, so a negative price cannot be passed in; it is sent as a
            // number, not a string.
            m_carId = _carId;
            m_customizationId = _customizationId;
            m_currency = _currency;
            m_price = _price;
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.Analytics.Data.AnalyticsAction#EventName
         */
        protected override string EventName
        {
            get { return "customization_bought"; }
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.Analytics.Data.AnalyticsAction#ComputeParams()
         */
        protected override Dictionary<string, object> ComputeParams()
        {
            // Four entries are added although the capacity is six; the car is sent only as its
            // numeric enum value.
            return new Dictionary<string, object>(6) {
                { "car_id", ((int) m_carId).ToString()},
                { "customization_id", m_customizationId},
                { "currency_type", Enum.GetName(typeof(PriceType), m_currency)},
                { "price", m_price}
            };
        }

    }
}
