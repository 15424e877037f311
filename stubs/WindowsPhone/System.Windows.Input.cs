// A stand-in for the Windows Phone host: the mouse event that a Pushpin raises when pressed.
// ICommand is the one .NET has.
namespace System.Windows.Input
{
    /// <summary>
    /// Represents the method that handles a mouse button event.
    /// </summary>
    /// <param name="sender">The element pressed.</param>
    /// <param name="e">The event data.</param>
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// The data of a mouse button event.
    /// </summary>
    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }
}
