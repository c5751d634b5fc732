/*
 * Exposes two lazily created commands for the start page that open the login or signup page as a
 * modal page. Both commands share the IsCommandExecuting flag. While a push is being awaited, the
 * command that started it reports that it cannot execute, so a second tap does not push the page
 * twice.
 */
using XLabs.Forms.Mvvm;

using Privelia.Mobile.Forms.Pages;

using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
  [ViewType(typeof(AppStartPage))]
  public class AppStartViewModel : NavigationViewModel
  {
    #region Commands

    private Command toLoginPageCommand;
    public Command ToLoginPageCommand
    {
      get { return toLoginPageCommand ?? (toLoginPageCommand = new Command(async () =>
        {
          IsCommandExecuting = true;
          ToLoginPageCommand.ChangeCanExecute();
          await Navigation.PushModalAsync<LoginViewModel>();
          IsCommandExecuting = false;
          ToLoginPageCommand.ChangeCanExecute();
        }, () =>
        {
          return !IsCommandExecuting;
        })); }
    }

    private Command toSignupPageCommand;
    public Command ToSignupPageCommand
    {
      get { return toSignupPageCommand ?? (toSignupPageCommand = new Command(async () =>
        {
          IsCommandExecuting = true;
          ToSignupPageCommand.ChangeCanExecute();
          await Navigation.PushModalAsync<SignupViewModel>();
          IsCommandExecuting = false;
          ToSignupPageCommand.ChangeCanExecute();
        }, () =>
        {
          return !IsCommandExecuting;
        })); }
    }
    #endregion
  }
}
