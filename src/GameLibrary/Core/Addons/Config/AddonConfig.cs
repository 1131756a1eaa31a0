using System;
using UnityEngine;

namespace GameLibrary.Core.Addons.Config
{
    /// <summary>
    /// The asset that describes an addon: its name, its initialisation ring (lower rings first)
    /// and the addon it builds.
    /// </summary>
    public abstract class AddonConfig : ScriptableObject
    {
        public virtual string AddonName
        {
            get
            {
                return GetType().Name.Replace("AddonConfig", string.Empty);
            }
        }

        public virtual int Ring
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Must name the same type that CreateAddon builds.
        /// </summary>
        public abstract Type GetAddonType { get; }

        public abstract Addon CreateAddon();
    }
}
