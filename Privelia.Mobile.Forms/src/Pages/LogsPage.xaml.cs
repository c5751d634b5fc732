namespace Privelia.Mobile.Forms.Pages
{
    /// <summary>
    /// The page that shows one log item.
    /// </summary>
    public partial class LogsPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogsPage"/> class.
        /// </summary>
        public LogsPage()
        {
            // The top bar setting is made before InitializeComponent builds the XAML content.
            this.ShowTopBar = false;
            this.InitializeComponent();
        }
    }
}
