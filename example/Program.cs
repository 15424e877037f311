using System;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using ToolkitExtensions;

namespace Example
{
    /// <summary>
    /// A view model's command that prints what it is given.
    /// </summary>
    public class PrintCommand : ICommand
    {
        /// <summary>
        /// Label written at the start of each line Execute prints, so the output of the nine
        /// commands can be told apart.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintCommand"/> class.
        /// </summary>
        /// <param name="name">The control the command is bound to.</param>
        public PrintCommand(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The accessors store no subscriber: CanExecute is always true, so there is never a change
        /// to announce.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Console.WriteLine("{0} command ran with {1}", name, parameter);
        }
    }

    /// <summary>
    /// Binds a command to each control, as a phone app's page would, then changes each control once.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var listBox = new ListBox();
            var autoCompleteBox = new AutoCompleteBox();
            var listPicker = new ListPicker();
            var longListSelector = new LongListSelector();
            var pivot = new Pivot();
            var datePicker = new DatePicker();
            var timePicker = new TimePicker();
            var toggleSwitch = new ToggleSwitch();
            var pushpin = new Pushpin();

            SelectorExtension.SetCommand(listBox, new PrintCommand("ListBox"));
            AutoCompleteBoxExtension.SetCommand(autoCompleteBox, new PrintCommand("AutoCompleteBox"));
            ListPickerExtension.SetCommand(listPicker, new PrintCommand("ListPicker"));
            LongListSelectorExtension.SetCommand(longListSelector, new PrintCommand("LongListSelector"));
            PivotExtension.SetCommand(pivot, new PrintCommand("Pivot"));
            DatePickerExtension.SetCommand(datePicker, new PrintCommand("DatePicker"));
            TimePickerExtension.SetCommand(timePicker, new PrintCommand("TimePicker"));
            ToggleSwitchExtension.SetCommand(toggleSwitch, new PrintCommand("ToggleSwitch"));
            PushpinExtension.SetCommand(pushpin, new PrintCommand("Pushpin"));

            listBox.SelectedItem = "Milk";
            autoCompleteBox.SelectedItem = "Seattle";
            listPicker.SelectedItem = "Blue";
            longListSelector.SelectedItem = "Zoe";
            pivot.SelectedItem = "Settings";
            datePicker.Value = new DateTime(2011, 10, 12);
            timePicker.Value = new DateTime(2011, 10, 12, 7, 30, 0);
            toggleSwitch.IsChecked = true;
            // The switch starts at false, so true then false makes two changes, Checked then
            // Unchecked; setting false first would raise nothing.
            toggleSwitch.IsChecked = false;
            pushpin.Press();

            try
            {
                // ListBox does not derive from Pivot, so this is the wrong-kind case for which the
                // tests expect an ArgumentException.
                listBox.SetValue(PivotExtension.CommandProperty, new PrintCommand("Pivot"));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("Pivot command on a ListBox: {0}", e.Message);
            }
        }
    }
}
