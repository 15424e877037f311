using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls.Maps;

namespace ToolkitExtensions
{
    /// <summary>
    /// Attaches a Command to a Pushpin that is executed when the left mouse button goes down on it.
    /// </summary>
    public static class PushpinExtension
    {
        #region fields
        /// <summary>
        /// Command attached property for the currently selected Pushpin.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand),
                typeof(PushpinExtension),
                new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Gets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The Pushpin.</param>
        /// <returns>The current value of Command attached property.</returns>
        public static ICommand GetCommand(Pushpin selector)
        {
            return (ICommand)selector.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets Command attached property for the specified selector.
        /// </summary>
        /// <param name="selector">The Pushpin.</param>
        /// <param name="value">The value. If in an MVVM scenario, this is your ViewModel's command.</param>
        public static void SetCommand(Pushpin selector, ICommand value)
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
            Pushpin selector = d as Pushpin;
            if (selector == null)
            {
                throw new ArgumentException("You must set the Command attached property on an element that derives from Pushpin.");
            }
            else
            {

                var old = e.OldValue as ICommand;
                if (old != null)
                {
                    // OnClicked takes RoutedEventArgs, which the MouseButtonEventArgs of this
                    // event derive from, so the method group binds by parameter contravariance.
                    selector.MouseLeftButtonDown -= OnClicked;
                }
                var newV = e.NewValue as ICommand;
                if (newV != null)
                {
                    // Adding only after the old handler was removed keeps a single subscription
                    // when the command is replaced. A null command only detaches.
                    selector.MouseLeftButtonDown += OnClicked;
                }
            }
        }

        private static void OnClicked(object sender, RoutedEventArgs e)
        {
            Pushpin selector = sender as Pushpin;
            ICommand command = GetCommand(selector);
            if (command != null)
            {
                // The argument is always the constant true; nothing about the pin or the click is
                // passed to the command.
                command.Execute(true);
            }
        }
        #endregion fields
    }
}
