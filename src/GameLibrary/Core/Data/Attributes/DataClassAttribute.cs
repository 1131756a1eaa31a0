using System;

namespace GameLibrary.Core.Data.Attributes
{
    /// <summary>
    /// Gives a data class its display name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DataClassAttribute : Attribute
    {
        public DataClassAttribute(string _name)
        {
            Name = _name;
        }

        public string Name { get; private set; }
    }
}
