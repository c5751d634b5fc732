namespace Privelia.Mobile.Forms.Pages.Account
{
    using Xamarin.Forms;

    /// <summary>
    /// The page that logs in with e-mail and password, or with Facebook.
    /// </summary>
    public partial class LoginPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginPage"/> class.
        /// </summary>
        public LoginPage()
        {
            // Only builds the XAML content; this page keeps the base page's default top bar.
            this.InitializeComponent();
        }
    }
}
