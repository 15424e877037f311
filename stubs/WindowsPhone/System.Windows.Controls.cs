// A stand-in for the Windows Phone host: the selection event and a Selector to stand on, as a ListBox.
// SelectionControl is the stand-in's own: the selection controls share it here.
// No rendering, layout or XAML; a phone app references the real Silverlight assemblies instead.
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    /// <summary>
    /// Represents the method that handles a SelectionChanged event.
    /// </summary>
    /// <param name="sender">The control whose selection changed.</param>
    /// <param name="e">The event data.</param>
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// The data of a SelectionChanged event.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>
    /// The stand-in's one home of SelectedItem and SelectionChanged, which each real control declares for itself.
    /// </summary>
    public abstract class SelectionControl : DependencyObject
    {
        private object selectedItem;

        /// <summary>
        /// Occurs when the selected item changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Gets or sets the selected item; a new one raises SelectionChanged, as a user's choice would.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                if (!Equals(selectedItem, value))
                {
                    selectedItem = value;
                    if (SelectionChanged != null)
                    {
                        // The event data here has no AddedItems or RemovedItems, unlike
                        // Silverlight's.
                        SelectionChanged(this, new SelectionChangedEventArgs());
                    }
                }
            }
        }
    }

    /// <summary>
    /// A list of items of which one can be selected.
    /// </summary>
    public class ListBox : Selector
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// A control of which one item can be selected.
    /// </summary>
    public abstract class Selector : SelectionControl
    {
    }
}
