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
    /// Add the ability to Bind a Command to a ListPicker. This is fired when the 
    /// ListPicker's value is changed.
    /// </summary>
    public static class ListPickerExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected ListPicker.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(ListPickerExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The ListPicker.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(ListPicker selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The ListPicker.</param>
        /// <param name="value">The value.</param>
        public static void SetCommand(ListPicker selector, ICommand value)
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
            // Only a ListPicker may carry this property. Setting it on any other element throws
            // ArgumentException instead of being ignored.
            ListPicker selector = d as ListPicker;
            if (selector == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from ListPicker.");
            }
            else
            {

                // OnSelectionChanged is static, so the same delegate is removed and added.
                // Swapping commands therefore never doubles the subscription, and clearing the
                // command to null just detaches.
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
        /// Handles the SelectionChanged event of the ListPicker, and executes the Command by passing the SelectedItem.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListPicker selector = sender as ListPicker;
            // The command is read from the control at the moment the event fires, so it always
            // reflects the latest SetCommand.
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // SelectedItem comes from the picker itself rather than the event args. If no item
                // is selected, Execute receives null.
                command.Execute(selector.SelectedItem);
            }
        }
        #endregion fields
    }
}
