namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// A label on a background with rounded corners (the tabs' counters).
    /// </summary>
    public class RoundedLabel : Label
    {
        /// <summary>
        /// The corner radius property.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create<RoundedLabel, float>(p => p.CornerRadius, 0f, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public float CornerRadius
        {
            // The default of 0 gives square corners, like RoundedBoxView.
            get { return (float)this.GetValue(CornerRadiusProperty); }
            set { this.SetValue(CornerRadiusProperty, value); }
        }
    }
}
