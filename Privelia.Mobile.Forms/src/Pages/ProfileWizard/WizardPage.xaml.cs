/*
 * Wizard step page that chooses its content control from the type of its binding context: profile
 * details for PersonalProfileViewModel and profile video for PersonalProfileVideoViewModel. The
 * save button always shows the wizard-next text. Before the page disappears, a details control is
 * told through OnBeforeDisappearing.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Controls.ProfileVideo;
using Privelia.Mobile.Forms.Pages.Contracts;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Pages.ProfileWizard
{
    public partial class WizardPage : GradientContentPage, IWizardPage
    {
        public WizardPage()
        {
            InitializeComponent();
            TitleContentView.Content = CreateTopBar();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SaveChangesButton.Text = AppResources.WizardNextButton;
            // Any other binding context type leaves the current content in place.
            if (BindingContext is PersonalProfileViewModel)
            {
                ContentView.Content = new PersonalProfileDetailsControl();
            }
            else if (BindingContext is PersonalProfileVideoViewModel)
            {
                ContentView.Content = new PersonalProfileVideoControl();
            }
        }

        protected override void OnDisappearing()
        {
            // The cast yields null for the video control or for empty content, so only a details
            // control is notified.
            var pp = ContentView.Content as PersonalProfileDetailsControl;
            pp?.OnBeforeDisappearing();
            base.OnDisappearing();
        }
    }
}
