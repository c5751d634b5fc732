namespace Privelia.Mobile.Forms.Pages.Contracts
{
    /// <summary>
    /// A page that hosts a step of the profile wizard.
    /// </summary>
    public interface IWizardPage
    {
    }
}
