using System;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUnlock.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C02_Garage
{
    /// <summary>
    /// A button that buys the shown car one way: soft currency, hard currency or blueprints. It is
    /// shown with its price only when the car can be bought that way. Tapped, it pays, marks the
    /// car owned, unlocks the zones that car completes, saves and reports the result; a success
    /// also raises OnPurchaseSuccessEvent.
    /// </summary>
    public class PurchaseCarButton : MonoBehaviour
    {
        [Serializable]
        public class PurchaseCarEvent : UnityEvent<bool>
        {
        }

        [Serializable]
        public class PurchaseSuccessEvent : UnityEvent
        {
        }

        /// <summary>
        /// SOFT_CURRENCY, HARD_CURRENCY or BLUEPRINT.
        /// </summary>
        public CarUpgradeParameterType PaymentType;
        public TMP_Text PriceLabel;

        public PurchaseCarEvent OnPurchaseCarEvent = new PurchaseCarEvent();

        /// <summary>
        /// Raised after a purchase that succeeded, e.g. to open the purchase confirmation.
        /// </summary>
        public PurchaseSuccessEvent OnPurchaseSuccessEvent = new PurchaseSuccessEvent();

        private CarType m_carType;
        private Requirement m_price;

        public void SetRequisite(CarType _carType, CarUnlockRequirement _requirement)
        {
            m_carType = _carType;
            m_price = _requirement.Requirements.FirstOrDefault(_r => _r.RequirementType == PaymentType);
            gameObject.SetActive(m_price != null);
            if (m_price != null)
            {
                PriceLabel.text = m_price.Quantity.ToString();
            }
        }

        /// <summary>
        /// Short of soft or hard currency, the wallet opens the not-enough-currency popup.
        /// </summary>
        public void OnClick()
        {
            UserData l_user = GameApp.Instance.UserMgr.GetCurrentUser;
            ECDS2017Wallet l_wallet = (ECDS2017Wallet)l_user.Wallet;
            ECDS2017Slot l_slot = l_user.GetCurrentSlot<ECDS2017Slot>();
            CarData l_car = l_slot.GetCarData(m_carType);
            bool l_bought = m_price.IsFullFilled(l_wallet, l_car, true) && l_wallet.SpendOfCurrency(m_price.GetCurrencyName(m_carType), (uint)m_price.Quantity);
            if (l_bought)
            {
                l_car.Owned.StoredValue = true;
                l_slot.UnlockFulfilledZones();
                GameApp.Instance.RequestSaveGame(null);
            }
            OnPurchaseCarEvent.Invoke(l_bought);
            if (l_bought)
            {
                OnPurchaseSuccessEvent.Invoke();
            }
        }
    }
}
