namespace Privelia.Mobile.Forms.Pages.Account
{
    using Xamarin.Forms;

    /// <summary>
    /// The page that changes the password.
    /// </summary>
    public partial class ChangePasswordPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePasswordPage"/> class.
        /// </summary>
        public ChangePasswordPage()
        {
            // The top bar setting is made before InitializeComponent builds the XAML content.
            this.ShowTopBar = false;
            this.InitializeComponent();
        }
    }
}
