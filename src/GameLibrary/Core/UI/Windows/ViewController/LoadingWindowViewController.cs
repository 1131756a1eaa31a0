namespace GameLibrary.Core.UI.Windows.ViewController
{
    /// <summary>
    /// The loading window, shown over everything by WindowManager.ShowLoading.
    /// </summary>
    public class LoadingWindowViewController : WindowViewController
    {
    }
}
