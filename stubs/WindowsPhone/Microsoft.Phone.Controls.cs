// A stand-in for the Windows Phone host: the phone toolkit's controls that ToolkitExtensions binds to.
// No rendering, layout or XAML; a phone app references the real Microsoft.Phone assemblies instead.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// A stand-in for the phone toolkit's AutoCompleteBox: a text box that suggests items as the user types.
    /// </summary>
    public class AutoCompleteBox : SelectionControl
    {
    }

    /// <summary>
    /// A stand-in for the phone toolkit's ListPicker: a list from which the user picks one item.
    /// </summary>
    public class ListPicker : SelectionControl
    {
    }

    /// <summary>
    /// A stand-in for the phone toolkit's LongListSelector: a long, grouped list of items.
    /// </summary>
    public class LongListSelector : SelectionControl
    {
    }

    /// <summary>
    /// A stand-in for the phone toolkit's Pivot: a set of pages of which one is shown.
    /// </summary>
    public class Pivot : SelectionControl
    {
    }

    /// <summary>
    /// The data of a DatePicker's or TimePicker's ValueChanged event.
    /// </summary>
    public class DateTimeValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newDateTime">The new value.</param>
        public DateTimeValueChangedEventArgs(DateTime? newDateTime)
        {
            // The toolkit's event data also carries OldDateTime; this stub keeps only the new
            // value.
            NewDateTime = newDateTime;
        }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public DateTime? NewDateTime { get; private set; }
    }

    /// <summary>
    /// A stand-in for the phone toolkit's base of DatePicker and TimePicker.
    /// </summary>
    public abstract class DateTimePickerBase : DependencyObject
    {
        private DateTime? value;

        /// <summary>
        /// Occurs when Value changes.
        /// </summary>
        public event EventHandler<DateTimeValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Gets or sets the chosen DateTime; a new one raises ValueChanged, as a user's choice would.
        /// </summary>
        public DateTime? Value
        {
            get
            {
                return value;
            }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new DateTimeValueChangedEventArgs(value));
                    }
                }
            }
        }
    }

    /// <summary>
    /// A stand-in for the phone toolkit's DatePicker: the user picks a date.
    /// </summary>
    public class DatePicker : DateTimePickerBase
    {
    }

    /// <summary>
    /// A stand-in for the phone toolkit's TimePicker: the user picks a time.
    /// </summary>
    public class TimePicker : DateTimePickerBase
    {
    }

    /// <summary>
    /// A stand-in for the phone toolkit's ToggleSwitch: a switch the user turns on or off.
    /// </summary>
    public class ToggleSwitch : DependencyObject
    {
        private bool? isChecked = false;

        /// <summary>
        /// Occurs when the switch is turned on.
        /// </summary>
        public event EventHandler<RoutedEventArgs> Checked;

        /// <summary>
        /// Occurs when the switch is turned off.
        /// </summary>
        public event EventHandler<RoutedEventArgs> Unchecked;

        /// <summary>
        /// Gets or sets whether the switch is on; turning it on raises Checked, turning it off raises Unchecked.
        /// </summary>
        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    // Setting null raises nothing here, unlike the toolkit's ToggleSwitch, which
                    // raises Indeterminate.
                    EventHandler<RoutedEventArgs> handler = value == true ? Checked : value == false ? Unchecked : null;
                    if (handler != null)
                    {
                        handler(this, new RoutedEventArgs());
                    }
                }
            }
        }
    }
}
