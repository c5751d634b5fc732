namespace Privelia.Mobile.Forms.Pages.ProfileVideo
{
    /// <summary>
    /// The page that plays the whole profile video.
    /// </summary>
    public partial class VideoPreviewPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoPreviewPage"/> class.
        /// </summary>
        public VideoPreviewPage()
        {
            // The left button is enabled before InitializeComponent builds the XAML content.
            this.LeftButtonEnabled = true;
            this.InitializeComponent();
        }
    }
}
