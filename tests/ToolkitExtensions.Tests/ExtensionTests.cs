using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using Xunit;

namespace ToolkitExtensions.Tests
{
    /// <summary>
    /// Each extension runs its command when its control's event fires, through the stand-in controls.
    /// </summary>
    public class ExtensionTests
    {
        /// <summary>
        /// A command that records every parameter it is given.
        /// </summary>
        private class RecordingCommand : ICommand
        {
            /// <summary>
            /// Kept in the order Execute was called, so a test can compare the whole sequence, and
            /// an empty list shows the command never ran.
            /// </summary>
            public readonly List<object> Parameters = new List<object>();

            /// <summary>
            /// No subscriber is kept, as CanExecute never changes from true.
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
                Parameters.Add(parameter);
            }
        }

        [Fact]
        public void SelectorRunsCommandWithSelectedItem()
        {
            var listBox = new ListBox();
            var command = new RecordingCommand();
            SelectorExtension.SetCommand(listBox, command);
            // The selection starts as null, so "apple" is a change and SelectionChanged fires
            // once.
            listBox.SelectedItem = "apple";
            Assert.Equal(new object[] { "apple" }, command.Parameters);
        }

        [Fact]
        public void AutoCompleteBoxRunsCommandWithSelectedItem()
        {
            var box = new AutoCompleteBox();
            var command = new RecordingCommand();
            AutoCompleteBoxExtension.SetCommand(box, command);
            box.SelectedItem = "Seattle";
            Assert.Equal(new object[] { "Seattle" }, command.Parameters);
        }

        [Fact]
        public void ListPickerRunsCommandWithSelectedItem()
        {
            var picker = new ListPicker();
            var command = new RecordingCommand();
            ListPickerExtension.SetCommand(picker, command);
            picker.SelectedItem = "red";
            Assert.Equal(new object[] { "red" }, command.Parameters);
        }

        [Fact]
        public void LongListSelectorRunsCommandWithSelectedItem()
        {
            var list = new LongListSelector();
            var command = new RecordingCommand();
            LongListSelectorExtension.SetCommand(list, command);
            list.SelectedItem = "Zoe";
            Assert.Equal(new object[] { "Zoe" }, command.Parameters);
        }

        [Fact]
        public void PivotRunsCommandWithSelectedItem()
        {
            var pivot = new Pivot();
            var command = new RecordingCommand();
            PivotExtension.SetCommand(pivot, command);
            pivot.SelectedItem = "settings";
            Assert.Equal(new object[] { "settings" }, command.Parameters);
        }

        [Fact]
        public void DatePickerRunsCommandWithNewDateTime()
        {
            var picker = new DatePicker();
            var command = new RecordingCommand();
            DatePickerExtension.SetCommand(picker, command);
            picker.Value = new DateTime(2011, 10, 12);
            // The expected array holds the DateTime itself, so the command's parameter must equal
            // the new value, not the event data.
            Assert.Equal(new object[] { new DateTime(2011, 10, 12) }, command.Parameters);
        }

        [Fact]
        public void TimePickerRunsCommandWithNewDateTime()
        {
            var picker = new TimePicker();
            var command = new RecordingCommand();
            TimePickerExtension.SetCommand(picker, command);
            picker.Value = new DateTime(2011, 10, 12, 7, 30, 0);
            Assert.Equal(new object[] { new DateTime(2011, 10, 12, 7, 30, 0) }, command.Parameters);
        }

        [Fact]
        public void ToggleSwitchRunsCommandWithTrueWhenCheckedAndFalseWhenUnchecked()
        {
            var toggle = new ToggleSwitch();
            var command = new RecordingCommand();
            ToggleSwitchExtension.SetCommand(toggle, command);
            // IsChecked starts at false, so setting true raises Checked and setting false raises
            // Unchecked; the expected parameters follow that order.
            toggle.IsChecked = true;
            toggle.IsChecked = false;
            Assert.Equal(new object[] { true, false }, command.Parameters);
        }

        [Fact]
        public void PushpinRunsCommandWithTrueWhenPressed()
        {
            var pin = new Pushpin();
            var command = new RecordingCommand();
            PushpinExtension.SetCommand(pin, command);
            pin.Press();
            // Press raises MouseLeftButtonDown once; the pin's command is expected to get true,
            // not the event data.
            Assert.Equal(new object[] { true }, command.Parameters);
        }

        /// <summary>
        /// For each extension: its Command property, a new control of its kind, and a way to fire that control once.
        /// </summary>
        public static TheoryData<DependencyProperty, Func<DependencyObject>, Action<DependencyObject>> Extensions =
            new TheoryData<DependencyProperty, Func<DependencyObject>, Action<DependencyObject>>
            {
                { SelectorExtension.CommandProperty, () => new ListBox(), d => ((ListBox)d).SelectedItem = new object() },
                { AutoCompleteBoxExtension.CommandProperty, () => new AutoCompleteBox(), d => ((AutoCompleteBox)d).SelectedItem = new object() },
                { ListPickerExtension.CommandProperty, () => new ListPicker(), d => ((ListPicker)d).SelectedItem = new object() },
                { LongListSelectorExtension.CommandProperty, () => new LongListSelector(), d => ((LongListSelector)d).SelectedItem = new object() },
                { PivotExtension.CommandProperty, () => new Pivot(), d => ((Pivot)d).SelectedItem = new object() },
                { DatePickerExtension.CommandProperty, () => new DatePicker(), d => ((DatePicker)d).Value = DateTime.Now },
                { TimePickerExtension.CommandProperty, () => new TimePicker(), d => ((TimePicker)d).Value = DateTime.Now },
                { ToggleSwitchExtension.CommandProperty, () => new ToggleSwitch(), d => ((ToggleSwitch)d).IsChecked = !((ToggleSwitch)d).IsChecked },
                { PushpinExtension.CommandProperty, () => new Pushpin(), d => ((Pushpin)d).Press() },
            };

        /// <summary>
        /// Each fire is meant to be a real change: a new object never equals the last selected
        /// item, and the switch lambda flips IsChecked, from false to true on the first call and
        /// from true to false on the second.
        /// </summary>
        [Theory]
        [MemberData(nameof(Extensions))]
        public void ReplacedCommandRunsOnceAndOldOrClearedCommandNotAtAll(DependencyProperty property, Func<DependencyObject> create, Action<DependencyObject> fire)
        {
            var control = create();
            var first = new RecordingCommand();
            var second = new RecordingCommand();
            // Nothing is set yet, so the old value is the metadata default; the next SetValue runs
            // the change callback with first as old and second as new, the point at which first
            // must stop being reached.
            control.SetValue(property, first);
            control.SetValue(property, second);
            fire(control);
            // An empty list shows the replaced command is no longer run; Single shows the new one
            // ran exactly once.
            Assert.Empty(first.Parameters);
            Assert.Single(second.Parameters);

            // Null differs from second, so the change callback runs again, and the asserts below
            // expect firing to reach neither command.
            control.SetValue(property, null);
            fire(control);
            Assert.Empty(first.Parameters);
            Assert.Single(second.Parameters);
        }

        /// <summary>
        /// Pairs each property with the control name its error message must end with.
        /// </summary>
        public static TheoryData<DependencyProperty, string> CommandPropertiesAndControls =
            new TheoryData<DependencyProperty, string>
            {
                { SelectorExtension.CommandProperty, "Selector" },
                { AutoCompleteBoxExtension.CommandProperty, "AutoCompleteBox" },
                { ListPickerExtension.CommandProperty, "ListPicker" },
                { LongListSelectorExtension.CommandProperty, "LongListSelector" },
                { PivotExtension.CommandProperty, "Pivot" },
                { DatePickerExtension.CommandProperty, "DatePicker" },
                { TimePickerExtension.CommandProperty, "TimePicker" },
                { ToggleSwitchExtension.CommandProperty, "ToggleSwitch" },
                { PushpinExtension.CommandProperty, "Pushpin" },
            };

        [Theory]
        [MemberData(nameof(CommandPropertiesAndControls))]
        public void CommandOnWrongKindOfElementThrowsNamingItsControl(DependencyProperty property, string control)
        {
            // A bare DependencyObject is none of the controls; a new command never equals the old
            // value, so SetValue runs the change callback, which is expected to throw.
            var exception = Assert.Throws<ArgumentException>(() => new DependencyObject().SetValue(property, new RecordingCommand()));
            // Only the end of the message is fixed: for PivotExtension it must end in "derives
            // from Pivot.".
            Assert.EndsWith("derives from " + control + ".", exception.Message);
        }
    }
}
