using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls;

namespace ToolkitExtensions
{
    /// <summary>
    /// Add the ability to Bind a Command to a LongListSelector. This is fired when the 
    /// LongListSelector's selected item is changed.
    /// </summary>
    public static class LongListSelectorExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected LongListSelector.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(LongListSelectorExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The LongListSelector.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(LongListSelector selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The LongListSelector.</param>
        /// <param name="value">The value. If in an MVVM scenario, this is your ViewModel's command.</param>
        public static void SetCommand(LongListSelector selector, ICommand value)
        {
            selector.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Handles changes to the Command DependencyProperty on a target object.
        /// </summary>
        /// <param name="d">DependencyObject sending the event.</param>
        /// <param name="e">EventArgs of the event.</param>
        private static void OnCommandChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            // Only a LongListSelector is accepted. Any other target throws when the value is set,
            // which surfaces a wrong attachment immediately.
            LongListSelector selector = d as LongListSelector;
            if (selector == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from LongListSelector.");
            }
            else
            {

                // The static handler is the same delegate each time. Detaching the old one before
                // attaching keeps exactly one subscription when the command changes, and a null
                // command leaves none.
                var old = e.OldValue as ICommand;
                if (old != null)
                {
                    selector.SelectionChanged -= OnSelectionChanged;
                }
                var newV = e.NewValue as ICommand;
                if (newV != null)
                {
                    selector.SelectionChanged += OnSelectionChanged;
                }
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the LongListSelector, and executes the Command by passing the SelectedItem.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LongListSelector selector = sender as LongListSelector;
            // The command is looked up per event rather than stored with the handler, so replacing
            // it through SetCommand needs no rewiring beyond this callback.
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // SelectedItem is read from the selector, not from e.AddedItems. A cleared
                // selection passes null to Execute.
                command.Execute(selector.SelectedItem);
            }
        }
        #endregion fields
    }
}
