namespace Privelia.Mobile.Forms.Pages
{
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// The page that shows earlier purchases and the remaining likes, and buys more.
    /// </summary>
    public partial class PurchaseItemsPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseItemsPage"/> class.
        /// </summary>
        public PurchaseItemsPage()
        {
            this.ShowTopBar = false;
            this.InitializeComponent();
            // Set after InitializeComponent, so this title replaces any title the XAML sets.
            this.Title = AppResources.BuyPriveliaMenuItem;
        }

        /// <summary>
        /// Slider changes are forwarded only while the binding context is a PurchaseItemsViewModel;
        /// otherwise they are dropped.
        /// </summary>
        private void AmountSlider_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            (this.BindingContext as PurchaseItemsViewModel)?.RequestedBuyValueChanged(e);
        }
    }
}
