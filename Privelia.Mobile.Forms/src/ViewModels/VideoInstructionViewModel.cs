/*
 * Navigation view model that presents two fixed example profiles whose names, descriptions and
 * video URLs come from localized resources. The constructor stores the services, wires the left
 * button to close the modal page, and builds both ProfileVideoViewModel instances up front. Each
 * instance is flagged as an own, liked, non-chat profile, and each gets a fresh Guid. Both
 * profiles are set only in the constructor and are exposed read-only through Profile1 and
 * Profile2.
 */
using System;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class VideoInstructionViewModel : NavigationViewModel
    {
        private readonly ProfileVideoViewModel profile1;
        private readonly ProfileVideoViewModel profile2;
        private readonly ILocalSoundService soundService;
        private readonly IProfileService profileService;

        public VideoInstructionViewModel(ILocalSoundService soundService, IProfileService profileService)
        {
            this.soundService = soundService;
            this.profileService = profileService;

            // Pops the current modal page; the can-execute predicate always returns true, so the
            // button is never disabled.
            LeftButtonCommand = new Command(async () =>
            {
                await Navigation.PopModalAsync();
            }, () => true);

            // The Guid is regenerated each time this view model is constructed, so the example
            // profiles get a different Id on every visit.
            profile1 = new ProfileVideoViewModel(this.soundService, null, null)
            {
                IsChatProfile = false,
                IsOwnProfile = true,
                Like = true,
                CurrentVideo = new Profile
                {
                    Description = AppResources.VideoInstructionProfile1Description,
                    FirstName = AppResources.VideoInstructionProfile1FirstName,
                    FullVideoUrl = AppResources.VideoInstructionProfile1FullVideoUrl,
                    Id = Guid.NewGuid()
                }
            };
            // The string must match the Profile1 property name for bound views to refresh.
            NotifyPropertyChanged("Profile1");
            profile2 = new ProfileVideoViewModel(this.soundService, null, null)
            {
                IsChatProfile = false,
                IsOwnProfile = true,
                Like = true,
                CurrentVideo = new Profile
                {
                    Description = AppResources.VideoInstructionProfile2Description,
                    FirstName = AppResources.VideoInstructionProfile2FirstName,
                    FullVideoUrl = AppResources.VideoInstructionProfile2FullVideoUrl,
                    Id = Guid.NewGuid()
                }
            };
            NotifyPropertyChanged("Profile2");
        }

        /// <summary>
        /// Both getters return the same instances for the lifetime of this view model.
        /// </summary>
        public ProfileVideoViewModel Profile1
        {
            get { return profile1; }
        }

        public ProfileVideoViewModel Profile2
        {
            get { return profile2; }
        }
    }
}
