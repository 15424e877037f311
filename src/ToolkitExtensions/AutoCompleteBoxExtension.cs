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
    /// Add the ability to Bind a Command to a AutoCompleteBox. This is fired when the 
    /// AutoCompleteBox's selection is changed.
    /// </summary>
    public static class AutoCompleteBoxExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected AutoCompleteBox.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(AutoCompleteBoxExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The AutoCompleteBox.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(AutoCompleteBox selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The AutoCompleteBox.</param>
        /// <param name="value">The value.</param>
        public static void SetCommand(AutoCompleteBox selector, ICommand value)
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
            // Only an AutoCompleteBox is accepted. Any other target throws when the property is
            // set, so a misplaced attachment fails loudly instead of never firing.
            AutoCompleteBox selector = d as AutoCompleteBox;
            if (selector == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from AutoCompleteBox.");
            }
            else
            {

                // The handler is one static method. Unhooking before hooking means that replacing
                // one command with another leaves exactly one subscription. Setting the property
                // to null only unhooks.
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
        /// Handles the SelectionChanged event of the AutoCompleteBox, and executes the Command by passing the SelectedItem.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AutoCompleteBox selector = sender as AutoCompleteBox;
            // The command is looked up each time the event fires, so no command reference is held
            // by the handler and the current value is always used.
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // SelectedItem is read from the control, not from e.AddedItems. When the selection
                // is cleared it is null, and that null is passed to Execute.
                command.Execute(selector.SelectedItem);
            }
        }
        #endregion fields
    }
}
