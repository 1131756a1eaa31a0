namespace GameLibrary.Core.UI.Windows.Database
{
    /// <summary>
    /// What a window configuration is for.
    /// </summary>
    public enum WindowContext
    {
        None = 0,
        Dialog_QuitApp = 1
    }
}
