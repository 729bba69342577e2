using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RenderEngine.Styles.Common
{
    /// <summary>
    /// Implementation of <see cref="INotifyPropertyChanged"/> to simplify models.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Multicast event for property change notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks if a property already matches a desired value. Sets the property and
        /// notifies listeners only when necessary.
        /// </summary>
        /// <returns>True if the value was changed, false if the existing value matched the desired value.</returns>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the type's default equality comparer, so setting an equal value raises nothing.
            // Reference types that don't override Equals compare by reference.
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;

            storage = value;
            // The field is stored before notifying, so handlers reading the property see the new
            // value.
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so that a handler unsubscribing between the check and the call
            // can't leave a null delegate to invoke.
            var eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
