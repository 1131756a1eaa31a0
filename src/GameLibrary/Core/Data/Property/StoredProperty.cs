/*
 * Wraps one value so save data can hold it under StoredValue. StringValue gives that value as
 * invariant-culture text, so 1.5 reads "1.5" on every device, and it is left out of the JSON.
 */
using System;
using System.Text.Json.Serialization;

namespace GameLibrary.Core.Data.Property
{
    /// <summary>
    /// A value kept in save data.
    /// </summary>
    [Serializable]
    public class StoredProperty<T>
    {
        public StoredProperty()
        {
        }

        public StoredProperty(T _value)
        {
            StoredValue = _value;
        }

        public T StoredValue { get; set; }

        [JsonIgnore]
        public string StringValue
        {
            get
            {
                return Convert.ToString(StoredValue, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
