namespace Privelia.Mobile.Forms.Pages
{
    using Xamarin.Forms;

    /// <summary>
    /// The start page: log in or sign up.
    /// </summary>
    public partial class AppStartPage : GradientContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppStartPage"/> class.
        /// </summary>
        public AppStartPage()
        {
            // Only builds the XAML content; nothing else is set on this page.
            this.InitializeComponent();
        }
    }
}
