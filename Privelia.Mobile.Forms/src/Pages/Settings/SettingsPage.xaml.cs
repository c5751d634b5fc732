namespace Privelia.Mobile.Forms.Pages.Settings
{
    /// <summary>
    /// The settings page: the app's version and its log.
    /// </summary>
    public partial class SettingsPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPage"/> class.
        /// </summary>
        public SettingsPage()
        {
            // The top bar setting is made before InitializeComponent builds the XAML content.
            this.ShowTopBar = false;
            this.InitializeComponent();
        }
    }
}
