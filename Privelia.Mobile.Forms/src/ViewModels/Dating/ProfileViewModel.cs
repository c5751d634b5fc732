namespace Privelia.Mobile.Forms.ViewModels.Dating
{
    using System;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the page that shows one profile: its video, its details and the report popup.
    /// </summary>
    public class ProfileViewModel : NavigationViewModel
    {
        /// <summary>
        /// Built once for the page's lifetime; the Profile setter refreshes its state instead of
        /// replacing it.
        /// </summary>
        private readonly ProfileVideoViewModel profileVideoViewModel;
        private readonly ReportProfileViewModel reportProfile;

        private ProfileBase profile;
        private Command<ProfileBase> dislikedCommand;
        private Command<ProfileBase> dislikedProfileCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileViewModel"/> class.
        /// </summary>
        /// <param name="profileService">The profile service.</param>
        /// <param name="localSoundService">The local sound service.</param>
        public ProfileViewModel(IProfileService profileService, ILocalSoundService localSoundService)
        {
            this.profileVideoViewModel = new ProfileVideoViewModel(localSoundService, null, null);
            this.reportProfile = new ReportProfileViewModel(profileService) { Parent = this };

            this.LeftButtonCommand = new Command(async () => await this.Navigation.TryPopModalAsync());
            this.RightButtonCommand = new Command(this.ReportButtonClicked);
        }

        /// <summary>
        /// Gets or sets the shown profile (a chat profile, or the own personal profile).
        /// </summary>
        public ProfileBase Profile
        {
            get
            {
                return this.profile;
            }

            set
            {
                // The profile is stored first, then the video view's state is derived from its
                // type; a null value clears both flags.
                this.SetProperty(ref this.profile, value);
                this.ProfileVideoViewModel.IsOwnProfile = value is PersonalProfile;
                this.ProfileVideoViewModel.IsChatProfile = value is ChatProfile;
                // A Profile is passed as is; any other ProfileBase is copied into a new Profile
                // with only these seven fields, so data specific to its type does not reach the
                // video view.
                this.ProfileVideoViewModel.CurrentVideo = value == null ? null : value as Profile ?? new Profile
                {
                    Id = value.Id,
                    FirstName = value.FirstName,
                    LastName = value.LastName,
                    Gender = value.Gender,
                    Description = value.Description,
                    FullVideoUrl = value.FullVideoUrl,
                    MosaicVideoUrl = value.MosaicVideoUrl
                };
                // Guid.Empty stands for "no profile", and ReportButtonClicked refuses to open the
                // popup for it.
                this.ReportProfile.ProfileId = value == null ? Guid.Empty : value.Id;
            }
        }

        /// <summary>
        /// Gets the view model of the profile's video and details.
        /// </summary>
        public ProfileVideoViewModel ProfileVideoViewModel
        {
            get { return this.profileVideoViewModel; }
        }

        /// <summary>
        /// Gets the view model of the report popup.
        /// </summary>
        public ReportProfileViewModel ReportProfile
        {
            get { return this.reportProfile; }
        }

        /// <summary>
        /// Gets or sets the command that removes the profile from the chat overview.
        /// </summary>
        public Command<ProfileBase> DislikedCommand
        {
            get { return this.dislikedCommand; }
            set { this.SetProperty(ref this.dislikedCommand, value); }
        }

        /// <summary>
        /// Gets or sets the command that removes the profile and closes this page.
        /// </summary>
        public Command<ProfileBase> DislikedProfileCommand
        {
            get
            {
                return this.dislikedProfileCommand;
            }

            set
            {
                this.SetProperty(ref this.dislikedProfileCommand, value);
                // Forwarded so the dislike button inside the video view runs this same command.
                // DislikedCommand is not forwarded.
                this.ProfileVideoViewModel.DislikedCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the action run when the page closes.
        /// </summary>
        public Action OnClose { get; set; }

        /// <summary>
        /// Pauses the video and tells the opener that the page closed.
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Executing PlayCommand while playing is used to pause. The null check covers a video
            // view with no command bound.
            if (this.ProfileVideoViewModel.IsPlaying && this.ProfileVideoViewModel.PlayCommand != null)
            {
                this.ProfileVideoViewModel.PlayCommand.Execute(null);
            }

            // Runs after the pause, each time the page disappears, which includes another page
            // being pushed over it.
            this.OnClose?.Invoke();
        }

        private void ReportButtonClicked()
        {
            // No report without a profile id or for the user's own profile.
            if (this.ReportProfile.ProfileId == Guid.Empty || this.ProfileVideoViewModel.IsOwnProfile)
            {
                return;
            }

            // A toggle, so the same button opens and closes the popup. Opening pauses a playing
            // video, and closing does not resume it.
            this.ReportProfile.ShowPopup = !this.ReportProfile.ShowPopup;
            if (this.ReportProfile.ShowPopup && this.ProfileVideoViewModel.IsPlaying)
            {
                this.ProfileVideoViewModel.PlayCommand.Execute(null);
            }
        }
    }
}
