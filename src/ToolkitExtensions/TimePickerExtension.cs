using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls;

namespace ToolkitExtensions
{
    /// <summary>
    /// Add the ability to Bind a Command to a TimePicker.That is fire the Command when the 
    /// Time is changed
    /// </summary>
    public static class TimePickerExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected TimePicker.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(TimePickerExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The TimePicker.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(TimePicker selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets the command executed whenever the picker's value changes. Passing null detaches the
        /// ValueChanged handler.
        /// </summary>
        public static void SetCommand(TimePicker selector, ICommand value)
        {
            selector.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Only a TimePicker is accepted; other targets throw ArgumentException. The static handler
        /// is unhooked before being hooked again, so a command swap keeps a single subscription.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            TimePicker dtp = d as TimePicker;
            if (dtp == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from TimePicker.");
            }
            else
            {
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
        /// Executes the Command when the TimePicker DateTime is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            var picker = sender as TimePicker;
            // The command is fetched at event time, so a later SetCommand needs no rewiring here.
            var command = GetCommand(picker);
            if (command != null)
            {
                // The value passed comes from the event args rather than being re-read from the
                // picker.
                command.Execute(e.NewDateTime);
            }
        }
        #endregion fields
    }
}
