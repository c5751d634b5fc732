namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// An entry that shows whether its text is valid.
    /// </summary>
    public class ValidationEntry : Entry
    {
        /// <summary>
        /// The validity property.
        /// </summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create<ValidationEntry, bool>(p => p.IsValid, true, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets a value indicating whether the text is valid.
        /// </summary>
        public bool IsValid
        {
            // True by default, so an entry shows as valid until the view model sets otherwise.
            get { return (bool)this.GetValue(IsValidProperty); }
            set { this.SetValue(IsValidProperty, value); }
        }
    }
}
