namespace Privelia.Mobile.Forms.Pages
{
    using Privelia.Mobile.Forms.Resources;

    /// <summary>
    /// The page that edits the personal profile outside the wizard.
    /// </summary>
    public partial class PersonalProfilePage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonalProfilePage"/> class.
        /// </summary>
        public PersonalProfilePage()
        {
            this.ShowTopBar = false;
            this.InitializeComponent();
            // Set after InitializeComponent, so this title replaces any title the XAML sets.
            this.Title = AppResources.EditProfileMenuItem;
        }

        /// <summary>
        /// Closes the keyboard.
        /// </summary>
        protected override void OnDisappearing()
        {
            // The details control is told before the base OnDisappearing runs.
            this.Details.OnBeforeDisappearing();
            base.OnDisappearing();
        }
    }
}
