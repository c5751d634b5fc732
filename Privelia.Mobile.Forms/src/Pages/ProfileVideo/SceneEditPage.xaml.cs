namespace Privelia.Mobile.Forms.Pages.ProfileVideo
{
    /// <summary>
    /// The page that plays, trims, records again or deletes a scene.
    /// </summary>
    public partial class SceneEditPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SceneEditPage"/> class.
        /// </summary>
        public SceneEditPage()
        {
            // The left button is enabled before InitializeComponent builds the XAML content.
            this.LeftButtonEnabled = true;
            this.InitializeComponent();
        }
    }
}
