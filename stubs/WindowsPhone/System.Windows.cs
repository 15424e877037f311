// A stand-in for the Windows Phone host: the few System.Windows types that ToolkitExtensions uses.
// No rendering, layout or XAML; a phone app references the real Silverlight assemblies instead.
using System.Collections.Generic;

namespace System.Windows
{
    /// <summary>
    /// Represents the callback invoked when the value of a dependency property changes.
    /// </summary>
    /// <param name="d">The object whose property changed.</param>
    /// <param name="e">The old and new values.</param>
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    /// <summary>
    /// An object that keeps a value for each dependency property set on it.
    /// </summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Gets the value of a dependency property: the one set, else the metadata's default.
        /// </summary>
        /// <param name="dp">The dependency property.</param>
        /// <returns>The current value.</returns>
        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        /// <summary>
        /// Sets the value of a dependency property and, when it changes, calls the property's PropertyChangedCallback.
        /// </summary>
        /// <param name="dp">The dependency property.</param>
        /// <param name="value">The new value.</param>
        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            values[dp] = value;
            if (!Equals(old, value) && dp.Metadata.PropertyChangedCallback != null)
            {
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(old, value));
            }
        }
    }

    /// <summary>
    /// Identifies a dependency property.
    /// </summary>
    public class DependencyProperty
    {
        private DependencyProperty(PropertyMetadata metadata)
        {
            Metadata = metadata;
        }

        internal PropertyMetadata Metadata { get; private set; }

        /// <summary>
        /// Registers an attached property.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="propertyType">The type of the property.</param>
        /// <param name="ownerType">The type that registers the property.</param>
        /// <param name="defaultMetadata">The default value and the change callback.</param>
        /// <returns>The property's identifier.</returns>
        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            // Name, property type and owner type are ignored here; Silverlight checks each set
            // value against propertyType and throws on a mismatch.
            return new DependencyProperty(defaultMetadata);
        }
    }

    /// <summary>
    /// The default value of a dependency property and the callback for its changes.
    /// </summary>
    public class PropertyMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMetadata"/> class.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="propertyChangedCallback">The callback for changes.</param>
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        internal object DefaultValue { get; private set; }

        internal PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    /// <summary>
    /// The old and new values of a dependency property that changed.
    /// </summary>
    public class DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Gets the value before the change.
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// Gets the value after the change.
        /// </summary>
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// The data of a routed event.
    /// </summary>
    public class RoutedEventArgs : EventArgs
    {
    }
}
