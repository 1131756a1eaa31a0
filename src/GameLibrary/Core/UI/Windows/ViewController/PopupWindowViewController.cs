namespace GameLibrary.Core.UI.Windows.ViewController
{
    /// <summary>
    /// A popup: shown over the current screen until it is closed.
    /// </summary>
    public class PopupWindowViewController : WindowViewController
    {
    }
}
