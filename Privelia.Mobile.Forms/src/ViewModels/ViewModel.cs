namespace Privelia.Mobile.Forms.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base of every view model: property change notification, the busy state and the page's appearing.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        private bool isBusy;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the view model is busy.
        /// </summary>
        public bool IsBusy
        {
            get { return this.isBusy; }
            set { this.SetProperty(ref this.isBusy, value); }
        }

        /// <summary>
        /// Called when the page of the view model appears.
        /// </summary>
        public virtual void OnAppearing()
        {
        }

        /// <summary>
        /// Called when the page of the view model disappears.
        /// </summary>
        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Sets the field and notifies the change when the value differs.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="field">The backing field.</param>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Whether the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer is used, so a type without its own Equals compares references.
            // An equal value returns false and raises nothing.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            // propertyName comes from CallerMemberName. Called from a setter, it is the property's
            // name, with nothing passed.
            this.NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Notifies that a property changed.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers nothing happens. The event is raised on the calling thread, and
            // that includes the background tasks in SceneEditViewModel.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
