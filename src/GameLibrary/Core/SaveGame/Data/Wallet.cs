/*
 * Keeps each currency's count in a dictionary keyed by name, where a name that is not present
 * counts as zero. Every read goes through GetQuantityOfCurrency, and each change writes the new
 * total back before raising the event.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// The user's currencies by name. Every earn and spend raises OnCurrencyChangeEvent with the
    /// currency name.
    /// </summary>
    [Serializable]
    public class Wallet
    {
        [Serializable]
        public class CurrencyChangeEvent : UnityEvent<string>
        {
        }

        public Dictionary<string, uint> Currencies { get; set; } = new Dictionary<string, uint>();

        [NonSerialized]
        public CurrencyChangeEvent OnCurrencyChangeEvent = new CurrencyChangeEvent();

        public uint GetQuantityOfCurrency(string _currency)
        {
            uint l_quantity;
            return Currencies.TryGetValue(_currency, out l_quantity) ? l_quantity : 0;
        }

        public string GetDisplayQuantityOfCurrency(string _currency)
        {
            return GetQuantityOfCurrency(_currency).ToString();
        }

        public bool HasOfCurrencyAtLeast(string _currency, uint _amount)
        {
            return GetQuantityOfCurrency(_currency) >= _amount;
        }

        public bool EarnOfCurrency(string _currency, uint _amount)
        {
            // A name not yet present is added with the amount as its count; this method always
            // returns true.
            Currencies[_currency] = GetQuantityOfCurrency(_currency) + _amount;
            OnCurrencyChangeEvent.Invoke(_currency);
            return true;
        }

        /// <summary>
        /// Takes the amount only when that much is held.
        /// </summary>
        public bool SpendOfCurrency(string _currency, uint _amount)
        {
            // Checking first keeps the unsigned subtraction from going below zero. Holding 5 and
            // spending 8 returns false and leaves 5; spending 5 leaves 0 and keeps the key.
            if (!HasOfCurrencyAtLeast(_currency, _amount))
            {
                return false;
            }
            Currencies[_currency] = GetQuantityOfCurrency(_currency) - _amount;
            OnCurrencyChangeEvent.Invoke(_currency);
            return true;
        }
    }
}
