namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// A popup over a page: a title above the popup's own views.
    /// </summary>
    public class Popup : StackLayout
    {
        /// <summary>
        /// The title property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create<Popup, string>(p => p.Title, null, BindingMode.OneWay);

        /// <summary>
        /// Added in the constructor before any other child, so the title always sits above the
        /// popup's own views.
        /// </summary>
        private readonly Label titleLabel = new Label();

        /// <summary>
        /// Initializes a new instance of the <see cref="Popup"/> class.
        /// </summary>
        public Popup()
        {
            this.Children.Add(this.titleLabel);
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Shows the title.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // The label follows Title only on a change. A null or empty title leaves the label
            // blank but keeps its place in the stack.
            if (propertyName == TitleProperty.PropertyName)
            {
                this.titleLabel.Text = this.Title;
            }
        }
    }
}
