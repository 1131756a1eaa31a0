namespace GameLibrary.Core.Addons.Config
{
    /// <summary>
    /// Config of a backend addon, named after its type less "BackendAddonConfig", e.g.
    /// "FooBackendAddonConfig" gives "Foo".
    /// </summary>
    public abstract class BackendAddonConfig : AddonConfig
    {
        public override string AddonName
        {
            get
            {
                return GetType().Name.Replace("BackendAddonConfig", string.Empty);
            }
        }
    }
}
