/*
 * Declares a view model that has no members beyond an empty constructor.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    public class ProfileWizardViewModel : ViewModel
    {
        public ProfileWizardViewModel()
        {
        }
    }
}
