namespace Privelia.Mobile.Forms.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// The fields of the personal profile, bound to a <see cref="ViewModels.PersonalProfileViewModel"/>.
    /// </summary>
    public partial class PersonalProfileDetailsControl : ScrollView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonalProfileDetailsControl"/> class.
        /// </summary>
        public PersonalProfileDetailsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes the keyboard before the page goes away.
        /// </summary>
        public void OnBeforeDisappearing()
        {
            // Each field that can hold focus is unfocused so that the keyboard closes. A new text
            // field added to the control must be added here too.
            this.FirstName.Unfocus();
            this.LastName.Unfocus();
            this.City.Unfocus();
            this.Description.Unfocus();
        }
    }
}
