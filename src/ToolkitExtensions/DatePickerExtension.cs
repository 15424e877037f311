using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls;

namespace ToolkitExtensions
{
    /// <summary>
    /// Add the ability to Bind a Command to a DatePicker. This is fired when the 
    /// DatePicker's DateTime has been set.
    /// </summary>
    public static class DatePickerExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected DatePicker.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(DatePickerExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The DatePicker.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(DatePicker selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property to the specified command on the provided DatePicker.
        /// </summary>
        /// <param name="selector">The DatePicker.</param>
        /// <param name="value">The command value</param>
        public static void SetCommand(DatePicker selector, ICommand value)
        {
            selector.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Hooks or unhooks ValueChanged as the attached Command changes. Only a DatePicker target
        /// is accepted; any other element throws ArgumentException.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            DatePicker dtp = d as DatePicker;
            if (dtp == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from DatePicker.");
            }
            else
            {
                // Removing the static handler before adding it keeps a single subscription when
                // the command is swapped. A null new value leaves the picker unhooked.
                var old = e.OldValue as ICommand;
                if (old != null)
                {
                    dtp.ValueChanged -= OnValueChanged;
                }
                var newV = e.NewValue as ICommand;
                if (newV != null)
                {
                    dtp.ValueChanged += OnValueChanged;
                }
            }

        }

        /// <summary>
        /// Executes the Command when the DateTime is changed and passes the new DateTime value
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">EventArgs containing the event data</param>
        private static void OnValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            var picker = sender as DatePicker;
            // The command is fetched when the event fires rather than captured when it is
            // attached, so a later SetCommand takes effect at once.
            var command = GetCommand(picker);
            if (command != null)
            {
                // The value passed is the new value from the event args, not re-read from the
                // picker.
                command.Execute(e.NewDateTime);
            }
        }
        #endregion fields
    }
}
