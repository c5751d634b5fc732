/*
 * Loads, validates and saves the user's personal profile through the profile service. The
 * constructor starts a background task that either fetches the existing profile or builds a
 * prefilled one from the cached account details, then applies the result on the main thread. The
 * three commands share one rule: each can run only while IsBusy is false. So every change to
 * IsBusy is followed by UpdateStateChange to refresh their enabled state. Both save commands go
 * through SaveChanges, which validates first, then creates or updates the profile, refreshes the
 * app's profile status, registers for push notifications and finally runs a callback or shows an
 * alert.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class PersonalProfileViewModel : ProfileBaseViewModel
    {
        #region Fields

        /// <summary>
        /// The profile service
        /// </summary>
        private readonly IPersonalProfileService profileService;

        /// <summary>
        /// The account cache service
        /// </summary>
        private readonly ILocalAccountCacheService accountCacheService;

        /// <summary>
        /// Used only after a successful save, to register the profile id returned by the refreshed
        /// profile status.
        /// </summary>
        private readonly IPushNotificationService pushNotificationService;

        /// <summary>
        /// The selected profile
        /// </summary>
        private PersonalProfile selectedProfile;

        /// <summary>
        /// The save command
        /// </summary>
        private Command saveCommand;

        /// <summary>
        /// The save changes command
        /// </summary>
        private Command saveChangesCommand;

        /// <summary>
        /// The cancel command
        /// </summary>
        private Command cancelCommand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonalProfileViewModel"/> class.
        /// </summary>
        /// <param name="profileService">The profile service.</param>
        /// <param name="accountCacheService">The account cache service.</param>
        public PersonalProfileViewModel(IPersonalProfileService profileService, ILocalAccountCacheService accountCacheService, IPushNotificationService pushNotificationService)
        {
            this.profileService = profileService;
            this.accountCacheService = accountCacheService;
            this.pushNotificationService = pushNotificationService;

            // Loading runs on a pool task so the constructor returns at once; until the task posts
            // its result SelectedProfile is null, so IsValidForSaving is false and
            // ValidationMessage is empty in that window.
            Task.Run(async () =>
                     {
                         // Setting IsBusy before UpdateStateChange disables all three commands,
                         // and reading them in UpdateStateChange creates them if no binding has
                         // done so yet.
                         IsBusy = true;
                         UpdateStateChange();

                         // If the current profile has a profile, load it from the profile service
                         if (App.CurrentApp.ProfileStatus.HasProfile)
                         {
                             var response = await this.profileService.GetPersonalProfile();
                             // The result is marshalled to the main thread because it changes
                             // bound properties and command state.
                             Device.BeginInvokeOnMainThread(
                                  () =>
                                  {
                                      IsBusy = false;
                                      UpdateStateChange();

                                      // Show the error message if the request isn't successful
                                      DisplayServiceResponse(response);

                                      // On failure SelectedProfile is left as it was, so the form
                                      // has nothing to save until a later load succeeds.
                                      if (response.Succeeded)
                                      {
                                          this.SelectedProfile = response.Entity;
                                      }
                                  });
                         }
                         else
                         {
                             // or prefill the names from the cached account details
                             var settings = accountCacheService.GetCurrentAccountDetails();

                             Device.BeginInvokeOnMainThread(() =>
                              {
                                  IsBusy = false;
                                  UpdateStateChange();

                                  // Defaults for a new profile: with current year Y the birth date
                                  // is 1 January of Y-30, which already passes the 18-year check;
                                  // the age range is 18 to 55 and the distance range 10 to 100.
                                  // Names fall back to empty strings when no cached account
                                  // exists, so validation will then ask for them.
                                  this.SelectedProfile = new PersonalProfile()
                                  {
                                      FirstName = settings != null ? settings.FirstName : string.Empty,
                                      LastName = settings != null ? settings.LastName : string.Empty,
                                      BirthDate = new DateTime(DateTime.Now.Year - 30, 1, 1),
                                      PreferredAgeStart = 18,
                                      PreferredAgeEnd = 55,
                                      PreferredDistanceStart = 10,
                                      PreferredDistanceEnd = 100
                                  };
                              });
                         }
                     });
        }

        /// <summary>
        /// Gets or sets the selected profile.
        /// </summary>
        /// <value>
        /// The selected profile.
        /// </value>
        public PersonalProfile SelectedProfile
        {
            get
            {
                return this.selectedProfile;
            }

            set
            {
                this.SetProperty(ref this.selectedProfile, value);
            }
        }

        /// <summary>
        /// Gets the minimum profile date (18 years ago now).
        /// </summary>
        /// <value>
        /// The minimum profile date.
        /// </value>
        public DateTime MinimumProfileDate
        {
            // Recomputed on every read and equal to the cutoff used in validation: a birth date
            // later than this value is rejected.
            get { return DateTime.Now.AddYears(-18); }
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>
        /// The save command.
        /// </value>
        public Command SaveCommand
        {
            // Created on first read and cached; it saves without a callback, so success ends with
            // the confirmation alert.
            get { return this.saveCommand ?? (this.saveCommand = new Command(async () => await this.SaveChanges(), () => !IsBusy)); }
        }

        /// <summary>
        /// Gets the save changes command.
        /// </summary>
        /// <value>
        /// The save changes command.
        /// </value>
        public override Command SaveChangesCommand
        {
            // Passes ShowNextPage as the success callback, so a successful save moves forward
            // instead of showing the alert.
            get { return this.saveChangesCommand ?? (this.saveChangesCommand = new Command(async () => await this.SaveChanges(this.ShowNextPage), () => !IsBusy)); }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public override Command CancelCommand
        {
            // Navigates back without saving and, like the save commands, is disabled while busy.
            get { return this.cancelCommand ?? (this.cancelCommand = new Command(async () => await this.ShowPreviousPage(), () => !IsBusy)); }
        }

        /// <summary>
        /// Stops at the first failing rule: profile present, first name, last name and city
        /// non-empty, age at least 18, description non-empty and at most 75 characters. For
        /// example, a 76-character description fails even when all other fields are filled.
        /// </summary>
        private bool IsValidForSaving
        {
            get
            {
                if (SelectedProfile == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(SelectedProfile.FirstName)) 
                {
                    return false;
                }
                if (string.IsNullOrEmpty(SelectedProfile.LastName))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(SelectedProfile.City)) 
                {
                    return false;
                }
                // The comparison is strict, so a birth date exactly 18 years before now is
                // accepted.
                if (SelectedProfile.BirthDate > DateTime.Now.AddYears(-18))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(SelectedProfile.Description))
                {
                    return false;
                }
                if (SelectedProfile.Description.Length > 75)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Unlike IsValidForSaving, this checks every rule on its own so each failing rule adds one
        /// line to the message; it is empty when the profile is valid or null.
        /// </summary>
        private string ValidationMessage
        {
            get
            {
                if (!IsValidForSaving)
                {
                    if (SelectedProfile == null)
                    {
                        return string.Empty;
                    }

                    var validationMessage = new StringBuilder();
                    if (string.IsNullOrEmpty(SelectedProfile.FirstName))
                    {
                        validationMessage.AppendLine(AppResources.FirstnameRequired);
                    }

                    if (string.IsNullOrEmpty(SelectedProfile.LastName))
                    {
                        validationMessage.AppendLine(AppResources.LastnameRequired);
                    }

                    if (string.IsNullOrEmpty(SelectedProfile.City))
                    {
                        validationMessage.AppendLine(AppResources.CityRequired);
                    }

                    if (SelectedProfile.BirthDate > DateTime.Now.AddYears(-18))
                    {
                        validationMessage.AppendLine(AppResources.MinimumAgeRequired);
                    }

                    if (string.IsNullOrEmpty(SelectedProfile.Description))
                    {
                        validationMessage.AppendLine(AppResources.DescriptionRequired);
                    }

                    // Coalescing to an empty string keeps a null description from throwing here; a
                    // null description therefore yields only the required message.
                    if ((SelectedProfile.Description ?? string.Empty).Length > 75)
                    {
                        validationMessage.AppendLine(AppResources.DescriptionMaxlength75);
                    }

                    return validationMessage.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        async private Task SaveChanges(Func<Task> successCallback = null)
        {
            // Invalid input never reaches the service; the user instead sees every failing rule at
            // once.
            if (this.IsValidForSaving)
            {
                /* Set BusyState in UI */
                this.IsBusy = true;
                this.UpdateStateChange();

                // The same HasProfile flag that chose fetch or prefill in the constructor chooses
                // update or create here.
                var response = App.CurrentApp.ProfileStatus.HasProfile
                    ? await this.profileService.UpdatePersonalProfile(this.SelectedProfile)
                    : await this.profileService.CreateProfile(this.SelectedProfile);

                if (response.Succeeded)
                {
                    // The status is refreshed before reading ProfileId, since a newly created
                    // profile has no id in the old status.
                    await App.CurrentApp.UpdateProfileStatus(); 

                    if (App.CurrentApp.ProfileStatus != null && App.CurrentApp.ProfileStatus.ProfileId != null)
                    {
                        // On iOS registration is posted to the main thread and not awaited; on
                        // Android it runs on a pool task and is awaited before busy is cleared.
                        // Other platforms skip registration.
                        if (Device.OS == TargetPlatform.iOS)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                pushNotificationService.RegisterToPushNotificationHub(App.CurrentApp.ProfileStatus.ProfileId.Value);
                            });
                        }
                        else if (Device.OS == TargetPlatform.Android)
                        {
                            await Task.Run(() =>
                            {
                                pushNotificationService.RegisterToPushNotificationHub(App.CurrentApp.ProfileStatus.ProfileId.Value);
                            });
                        }
                    }

                    // Busy is cleared before the callback or alert, so the commands are enabled
                    // again by the time navigation or the dialog happens.
                    this.IsBusy = false;
                    this.UpdateStateChange();

                    if (successCallback != null)
                    {
                        await successCallback();
                    } 
                    else
                    {
                        await this.DisplayAlert(AppResources.PersonalProfileSaveOkTitle, AppResources.PersonalProfileSaveOkMessage, AppResources.OkButton);
                    }
                }
                else
                {
                    // The failure path also clears busy first, so the user can retry after
                    // dismissing the service message.
                    this.IsBusy = false;
                    this.UpdateStateChange();

                    await this.DisplayServiceResponse(response);
                }
            }
            else
            {
                await this.DisplayAlert(AppResources.ValidationMessageHeader, this.ValidationMessage, AppResources.CloseButton);
            }
        }

        /// <summary>
        /// Updates the state change.
        /// </summary>
        private void UpdateStateChange()
        {
            // Raises CanExecuteChanged on each command so bound controls re-read the !IsBusy
            // predicate.
            this.SaveCommand.ChangeCanExecute();
            this.SaveChangesCommand.ChangeCanExecute();
            this.CancelCommand.ChangeCanExecute();
        }
    }
}
