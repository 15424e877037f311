using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls;

namespace ToolkitExtensions
{
    /// <summary>
    /// Attaches a Command to a ToggleSwitch that is executed with true when it is checked and false
    /// when it is unchecked.
    /// </summary>
    public static class ToggleSwitchExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected ToggleSwitch.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(ToggleSwitchExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The ToggleSwitch.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(ToggleSwitch selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The ToggleSwitch.</param>
        /// <param name="value">The value. If in an MVVM scenario, this is your ViewModel's command.</param>
        public static void SetCommand(ToggleSwitch selector, ICommand value)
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
            // Only a ToggleSwitch may carry this property. Any other target throws
            // ArgumentException when the value is set.
            ToggleSwitch selector = d as ToggleSwitch;
            if (selector == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from ToggleSwitch.");
            }
            else
            {

                // Checked and Unchecked are always removed and added as a pair, so both directions
                // stay wired together. Removing before adding keeps one subscription each when the
                // command is swapped, and a null command removes both.
                var old = e.OldValue as ICommand;
                if (old != null)
                {
                    selector.Checked -= OnChecked;
                    selector.Unchecked -= OnUnchecked;
                }
                var newV = e.NewValue as ICommand;
                if (newV != null)
                {
                    selector.Checked += OnChecked;
                    selector.Unchecked += OnUnchecked;

                }
            }
        }

        /// <summary>
        /// Handles the Checked event of the ToggleSwitch, and executes the Command by passing true.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void OnChecked(object sender, RoutedEventArgs e)
        {
            ToggleSwitch selector = sender as ToggleSwitch;
            // The command is read when the event fires, so the latest attached value is used.
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // The argument is the constant true, not a value read from the switch.
                command.Execute(true);
            }
        }

        /// <summary>
        /// Handles the Unchecked event of the ToggleSwitch, and executes the Command by passing false.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void OnUnchecked(object sender, RoutedEventArgs e)
        {
            ToggleSwitch selector = sender as ToggleSwitch;
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // The argument is the constant false, mirroring OnChecked, so a single command can
                // tell the two states apart.
                command.Execute(false);
            }
        }
        #endregion fields
    }
}
