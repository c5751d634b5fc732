namespace Privelia.Mobile.Forms.Pages.Menu
{
    /// <summary>
    /// The page that sends general feedback or a bug report.
    /// </summary>
    public partial class FeedbackPage : ScrollPageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackPage"/> class.
        /// </summary>
        public FeedbackPage()
        {
            // The top bar setting is made before InitializeComponent builds the XAML content.
            this.ShowTopBar = false;
            this.InitializeComponent();
        }
    }
}
