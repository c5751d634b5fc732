namespace Privelia.Mobile.Forms.Pages.ProfileVideo
{
    /// <summary>
    /// The page that edits the profile video outside the wizard.
    /// </summary>
    public partial class PersonalProfileVideoPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonalProfileVideoPage"/> class.
        /// </summary>
        public PersonalProfileVideoPage()
        {
            // The top bar setting is made before InitializeComponent builds the XAML content.
            this.ShowTopBar = false;
            this.InitializeComponent();
        }
    }
}
