namespace Privelia.Mobile.Forms.Pages.Account
{
    using Xamarin.Forms;

    /// <summary>
    /// The page that resets a forgotten password.
    /// </summary>
    public partial class ResetPasswordPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResetPasswordPage"/> class.
        /// </summary>
        public ResetPasswordPage()
        {
            // Only builds the XAML content; this page keeps the base page's default top bar.
            this.InitializeComponent();
        }
    }
}
