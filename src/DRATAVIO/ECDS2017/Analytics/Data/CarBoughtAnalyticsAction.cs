using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
    /// <summary>
    /// Analytics action sent when bought a car either by soft currency or by hard currency.
    /// </summary>
    public class CarBoughtAnalyticsAction : ECDS2017AnalyticsAction
    {
        /* The car info; never null */
        private readonly CarInfo m_carInfo;
        /* The price type; never null */
        private readonly PriceType m_currency;
        /* The amount bought */
        private readonly string m_amount;
        /* The amount discounted */
        private readonly string m_discount;

        /// <summary>
        /// Creates a new CarBoughtAnalyticsAction with the given params
        /// </summary>
        /// <param name="_carInfo">the car info</param>
        /// <param name="_currency">the currency type</param>
        /// <param name="_amount">the amount bought string</param>
        /// <param name="_discount">the amount discounted string</param>
        public CarBoughtAnalyticsAction(CarInfo _carInfo, PriceType _currency, string _amount, string _discount)
        {
            // Values are stored as given; the amount and discount strings are sent without parsing
            // or checks.
            m_carInfo = _carInfo;
            m_currency = _currency;
            m_amount = _amount;
            m_discount = _discount;
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.Analytics.Data.AnalyticsAction#EventName
         */
        protected override string EventName
        {
            get { return "car_bought"; }
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.Analytics.Data.AnalyticsAction#ComputeParams()
         */
        protected override Dictionary<string, object> ComputeParams()
        {
            // The car id goes out twice: as its numeric enum value in car_id and as its enum name
            // in car_name. The class is looked up from tweaks data each time params are computed.
            return new Dictionary<string, object>(6) {
                { "car_id", ((int) m_carInfo.CarType).ToString()},
                { "car_name", Enum.GetName(typeof(CarType), m_carInfo.CarType)},
                { "class", ((int)GetECDS2017TweaksData().GetCarClassFromCarId(m_carInfo.CarType)).ToString()},
                { "currency", Enum.GetName(typeof(PriceType), m_currency)},
                { "quantity", m_amount},
                { "discount", m_discount}
            };
        }
    }
}
