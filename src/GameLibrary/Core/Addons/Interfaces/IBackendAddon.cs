namespace GameLibrary.Core.Addons.Interfaces
{
    /// <summary>
    /// An addon that holds a service of the app; looked up by its token with GameApp.GetAddon.
    /// </summary>
    public interface IBackendAddon
    {
        bool IsInitialized { get; }
    }
}
