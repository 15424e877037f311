// A stand-in for the Windows Phone host: the maps control's Pushpin, which the user can press.
// No rendering, layout or XAML; a phone app references the real Microsoft.Phone.Controls.Maps assembly instead.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Phone.Controls.Maps
{
    /// <summary>
    /// A stand-in for the pin that marks a place on a map.
    /// </summary>
    public class Pushpin : DependencyObject
    {
        /// <summary>
        /// Occurs when the left mouse button, or a finger, is pressed on the pin.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonDown;

        /// <summary>
        /// Presses the pin, as a user's touch would, and raises MouseLeftButtonDown.
        /// </summary>
        public void Press()
        {
            if (MouseLeftButtonDown != null)
            {
                MouseLeftButtonDown(this, new MouseButtonEventArgs());
            }
        }
    }
}
