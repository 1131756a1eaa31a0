namespace GameLibrary.Core.UI.Windows.ViewController
{
    /// <summary>
    /// A screen: navigating to it hides the previous screen, which Back returns to.
    /// </summary>
    public class NavigationWindowViewController : WindowViewController
    {
    }
}
