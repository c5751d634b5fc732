namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// A box with rounded corners.
    /// </summary>
    public class RoundedBoxView : BoxView
    {
        /// <summary>
        /// The corner radius property.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create<RoundedBoxView, float>(p => p.CornerRadius, 0f, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public float CornerRadius
        {
            // The default of 0 leaves the corners square. The renderer reads the radius from this
            // property.
            get { return (float)this.GetValue(CornerRadiusProperty); }
            set { this.SetValue(CornerRadiusProperty, value); }
        }
    }
}
