namespace Privelia.Mobile.Forms.Pages.ProfileVideo
{
    /// <summary>
    /// The page that shows example profile videos.
    /// </summary>
    public partial class VideoInstructionPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoInstructionPage"/> class.
        /// </summary>
        public VideoInstructionPage()
        {
            // The left button is enabled before InitializeComponent builds the XAML content.
            this.LeftButtonEnabled = true;
            this.InitializeComponent();
        }
    }
}
