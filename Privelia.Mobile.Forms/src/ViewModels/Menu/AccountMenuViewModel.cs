/*
 * Builds the account menu: each MenuItem pairs a localized name with a LoadPage delegate that
 * either navigates to a view model's page or logs off. The profile entry is the only one with
 * checks. It requires an accepted profile video, renews and then fetches the personal profile, and
 * passes the profile to the profile page through the push's activation callback.
 */
using System;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using Privelia.Mobile.Services.Contracts;

namespace Privelia.Mobile.Forms.ViewModels.Menu
{
  public class AccountMenuViewModel : MenuViewModel
  {
    private readonly IAccountService accountService;
    private readonly IPersonalProfileService personalProfileService;
    private IPushNotificationService pushNotificationService;

    public AccountMenuViewModel(IAccountService accountService, IPersonalProfileService personalProfileService, IPushNotificationService pushNotificationService)
    {
      this.pushNotificationService = pushNotificationService;
      this.accountService = accountService;
      this.personalProfileService = personalProfileService;
    }

    public override string Title
    {
      get
      {
        return AppResources.ProfilePageTitle;
      }
    }

    protected override void CreateMenuItems()
    {
      MenuItems.Add(new MenuItem { Name = AppResources.ShowMyProfileMenuItem, LoadPage = async () =>
      {
        IsBusy = true;
        

        // IsBusy is cleared before the alert is awaited and the delegate returns, because the
        // reset at the end of the delegate is skipped on this path.
        if (!App.CurrentApp.ProfileStatus.IsProfileVideoAccepted)
        {
          IsBusy = false;
          await DisplayAlert(AppResources.OopsTitle, AppResources.ProfileVideoNotAccepted, AppResources.OkButton);
          return;
        }

        await personalProfileService.RenewPersonalProfile();

        var response = await personalProfileService.GetPersonalProfile();
        // On a failed response no page is pushed, and the item only clears IsBusy.
        if (response.Succeeded)
        {
          var profile = response.Entity;
          // The callback receives the created view model and page before the push; the cast
          // requires that page to be an AbsolutePageWithIndicator, otherwise it throws
          // InvalidCastException.
          await Navigation.PushAsync<ProfileViewModel>((model, page) =>
          {
            model.Profile = profile;
            page.Title = AppResources.ShowMyProfileMenuItem;
            ((Pages.AbsolutePageWithIndicator)page).ShowTopBar = false;
          });
        }
        IsBusy = false;
      } });
      MenuItems.Add(new MenuItem { Name = AppResources.EditProfileVideoMenuItem, LoadPage = async () =>
        await Navigation.PushAsync<PersonalProfileVideoViewModel>()});
      MenuItems.Add(new MenuItem { Name = AppResources.EditProfileMenuItem, LoadPage = async () => 
        await Navigation.PushAsync<PersonalProfileViewModel>()});
      MenuItems.Add(new MenuItem { Name = AppResources.ChangePasswordMenuItem, LoadPage = async () => 
        await Navigation.PushAsync<ChangePasswordViewModel>() });
      MenuItems.Add(new MenuItem { Name = AppResources.LogoffMenuItem, LoadPage = async () => 
      {
        IsBusy = true;
        await App.CurrentApp.LogOff();
        IsBusy = false;
      }});
    }
  }
}
