/*
 * Runs a dating screen that shows six profile video tiles and a detail view for the selected tile.
 * The constructor starts a background load that stages profiles from the profile service and
 * builds the tiles on the main thread. Tile selection, opinions, reporting and hiding the detail
 * view all find their tile by comparing its CurrentVideo with the selected profile's CurrentVideo.
 * While the screen is visible, MessagingCenter messages from ProfileService refill empty tiles or
 * replace updated staged profiles. Playback of the selected video is started on appearing and
 * paused on disappearing or when the report popup opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Factories;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Forms.ViewModels.Menu;
using Privelia.Mobile.Forms.Views.Detail;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;

using Xamarin.Forms;


namespace Privelia.Mobile.Forms.ViewModels.Dating
{
    public class DatingViewModel : TabViewModel
    {
        #region privates

        private readonly IProfileService profileService;
        private readonly ILocalSoundService soundService;

        /// <summary>
        /// Fixed six slots. Every slot stays null until EnsureInitialized's main-thread callback
        /// builds the tiles, which is why several loops below check each tile for null. The length
        /// also sets how many staged profiles are requested.
        /// </summary>
        private readonly TileViewModel[] tiles = new TileViewModel[6];
        private readonly ProfileVideoViewModel selectedProfile;
        private readonly ReportProfileViewModel reportProfile;

        private Command<TileViewModel> selectedCommand;
        private Command selectionCompleteCommand;
        private Command<TileViewModel> hideDetailsAnimatedCommand;
        private Command<TileViewModel> showDetailsCommand;

        #endregion

        #region constructors

        public DatingViewModel(IProfileService profileService, ILocalSoundService soundService)
            : base((int)TabType.Dating)
        {
            this.profileService = profileService;
            this.soundService = soundService;
            // The detail view model calls back into this class: GiveOpinionOfCurrentProfile sends
            // the opinion and OnAfterLike decides what happens next.
            this.selectedProfile =
                new ProfileVideoViewModel(
                    this.soundService,
                    this.GiveOpinionOfCurrentProfile,
                    this.OnAfterLike);
            this.reportProfile =
                new ReportProfileViewModel(
                    this.profileService);

            this.reportProfile.Parent = this;

            // HideDetails is called with switchVideo false, so the left button only closes the
            // detail view. The returned Task is not awaited.
            this.LeftButtonCommand = new Command(() => this.HideDetails());
            this.RightButtonCommand = new Command(this.ReportButtonClicked);

            // Loading runs off the UI thread and is tied to the view model's cancellation token. A
            // run that is cancelled returns before any error is reported.
            Task.Run(
                async () =>
                {
                    this.IsBusy = true;

                    var result = await this.EnsureInitialized();

                    if (this.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    if (!result.Succeeded)
                    {
                        // The error is shown through the main thread because displaying a response
                        // is UI work.
                        Device.BeginInvokeOnMainThread(() => this.DisplayServiceResponse(result));
                    }

                    this.IsBusy = false;
                },
                this.CancellationTokenSource.Token);
        }

        #endregion  

        #region public properties

        public Command<TileViewModel> SelectCommand
        {
            get
            {
                // Built once and reused. It toggles the selection: passing null or the tile whose
                // video is already selected clears it. For example, selecting tile A shows A's
                // video, and selecting A again sets CurrentVideo to null.
                return this.selectedCommand
                    ?? (this.selectedCommand = new Command<TileViewModel>(
                        tile =>
                        {
                            this.SelectedProfile.CurrentVideo = 
                                tile == null || this.SelectedProfile.CurrentVideo == tile.CurrentVideo 
                                    ? null 
                                    : tile.CurrentVideo;

                            // The report target follows the selection. Guid.Empty means there is
                            // nothing to report, which ReportButtonClicked checks.
                            this.reportProfile.ProfileId = this.selectedProfile.CurrentVideo == null ? Guid.Empty : this.selectedProfile.CurrentVideo.Id;

                            // ShowDetailsCommand is assigned from outside through its setter. It
                            // is executed even when the selection was just cleared.
                            this.ShowDetailsCommand.Execute(tile);

                            foreach (var t in tiles)
                            {
                                t.MosaicVisible = false;
                            }
                        }));
            }
        }

        /// <summary>
        /// Supplied from outside, like HideDetailsAnimatedCommand. HideDetails ends by executing
        /// HideDetailsAnimatedCommand with the tile being closed.
        /// </summary>
        public Command<TileViewModel> ShowDetailsCommand
        {
            get
            {
                return this.showDetailsCommand;
            }

            set
            {
                this.SetProperty(ref this.showDetailsCommand, value, "ShowDetailsCommand");
            }
        }

        public Command<TileViewModel> HideDetailsAnimatedCommand
        {
            get
            {
                return this.hideDetailsAnimatedCommand;
            }

            set
            {
                this.SetProperty(ref this.hideDetailsAnimatedCommand, value, "HideDetailsAnimatedCommand");
            }            
        }

        public Command SelectionCompleteCommand
        {
            get
            {
                // Restores the mosaic on every tile only when nothing is selected, that is after a
                // selection was toggled off.
                return this.selectionCompleteCommand
                    ?? (this.selectionCompleteCommand = new Command(
                        p =>
                        {
                            if (this.SelectedProfile.CurrentVideo == null)
                            {
                                foreach (var t in tiles)
                                {
                                    t.MosaicVisible = true;
                                }
                            }
                        }));
            }
        }

        public ProfileVideoViewModel SelectedProfile
        {
            get
            {
                return this.selectedProfile;
            }
        }

        public ReportProfileViewModel ReportProfile
        {
            get
            {
                return this.reportProfile;
            }
        }
        #endregion

        #region public fields
        /// <summary>
        /// Video1 to Video6 expose the tile slots by index for binding. EnsureInitialized writes
        /// the slots directly and raises these property names itself.
        /// </summary>
        public TileViewModel Video1
        {
            get { return tiles[0]; }
            set { this.SetProperty(ref tiles[0], value, "Video1"); }
        }

        public TileViewModel Video2
        {
            get { return tiles[1]; }
            set { this.SetProperty(ref tiles[1], value, "Video2"); }
        }

        public TileViewModel Video3
        {
            get { return tiles[2]; }
            set { this.SetProperty(ref tiles[2], value, "Video3"); }
        }

        public TileViewModel Video4
        {
            get { return tiles[3]; }
            set { this.SetProperty(ref tiles[3], value, "Video4"); }
        }

        public TileViewModel Video5
        {
            get { return tiles[4]; }
            set { this.SetProperty(ref tiles[4], value, "Video5"); }
        }

        public TileViewModel Video6
        {
            get { return tiles[5]; }
            set { this.SetProperty(ref tiles[5], value, "Video6"); }
        }

        #endregion

        #region overrides

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Across this class PlayCommand is used as a toggle: it is executed here only when not
            // playing, and in OnDisappearing and ReportButtonClicked only when playing.
            if (this.SelectedProfile.CurrentVideo != null)
            {
                if (this.SelectedProfile.Status != VideoStatus.Playing
                    && this.SelectedProfile.PlayCommand != null)
                {
                    this.selectedProfile.PlayCommand.Execute(null);
                }
            }
            else
            {
                foreach (var tile in this.tiles)
                {
                    if (tile != null)
                    {
                        tile.MosaicVisible = true;
                    }
                }
            }

            // These subscriptions are removed in OnDisappearing, so tile updates from these
            // messages arrive only while the screen is shown.
            MessagingCenter.Subscribe<ProfileService, IList<Profile>>(
                this,
                "NewProfilesRetrieved",
                this.NewProfilesRetrieved);

            MessagingCenter.Subscribe<ProfileService, IList<Profile>>(
                this,
                "MessageStagedProfilesChanged",
                this.StagedProfilesChanged);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            foreach (var tile in this.tiles)
            {
                if (tile != null)
                {
                    tile.MosaicVisible = false;
                }
            }

            if (this.SelectedProfile.CurrentVideo != null 
                    && this.SelectedProfile.Status == VideoStatus.Playing
                    && this.SelectedProfile.PlayCommand != null)
            {
                this.SelectedProfile.PlayCommand.Execute(null);
            }

            MessagingCenter.Unsubscribe<ProfileService, IList<Profile>>(
                this,
                "NewProfilesRetrieved");

            MessagingCenter.Unsubscribe<ProfileService, IList<Profile>>(
                this,
                "MessageStagedProfilesChanged");
        }

        #endregion

        #region public helpers

        public void SetMosaicVisible(bool visible)
        {
            foreach (var t in tiles)
            {
                if (t != null)
                {
                    t.MosaicVisible = visible;
                }
            }
        }

        #endregion
        #region privates

        /// <summary>
        /// The incoming list only caps how many tiles are filled; each video comes from its own
        /// StageNewProfile call. For example, with three empty tiles and two profiles, two tiles
        /// are staged. The first failed call stops the loop.
        /// </summary>
        private void NewProfilesRetrieved(ProfileService service, IList<Profile> profiles)
        {
            var tilesFilled = 0;

            // The set of empty tiles is captured before the work is posted to the main thread.
            var emptyTiles = this.tiles.Where(p => p != null && p.CurrentVideo == null).ToList();

            Device.BeginInvokeOnMainThread(
                async () =>
                {
                    foreach (var tile in emptyTiles)
                    {
                        if (tilesFilled >= profiles.Count)
                        {
                            break;
                        }

                        // Get a new profile video for that tile
                        var result = await this.profileService.StageNewProfile();

                        if (!result.Succeeded)
                        {
                            break;
                        }

                        tile.CurrentVideo = result.Entity;
                        tile.Like = false;
                        tilesFilled++;
                    }
                });
        }

        /// <summary>
        /// Replaces each filled tile's video with the updated profile that has the same Id. Tiles
        /// whose profile is not in the list keep their video. SingleOrDefault throws if the list
        /// holds two profiles with the same Id.
        /// </summary>
        private void StagedProfilesChanged(ProfileService service, IList<Profile> profiles)
        {
            var filledTiles = this.tiles.Where(p => p != null && p.CurrentVideo != null).ToList();

            Device.BeginInvokeOnMainThread(
                () =>
                {
                    foreach (var tile in filledTiles)
                    {
                        var newVideoProfile = profiles.SingleOrDefault(p => p.Id == tile.CurrentVideo.Id);

                        if (newVideoProfile != null)
                        {
                            tile.CurrentVideo = newVideoProfile;

                            Logger.Current.Info("Staged profile video {0} changed.", newVideoProfile.Id);
                        }
                    }
                });
        }

        /// <summary>
        /// Returns success at once when all six tiles exist. Otherwise it makes sure videos are in
        /// the repository, then asks for up to six staged profiles. A cancellation between these
        /// steps returns an empty success response, so the caller shows no error. Tiles are built
        /// in a posted main-thread callback, so they may still be null when this method returns.
        /// </summary>
        private async Task<ServiceResponse> EnsureInitialized()
        {
            try
            {
                if (this.tiles.All(p => p != null))
                {
                    return new ServiceResponse();
                }

                var videosResult = await this.profileService.EnsureVideosInRepository();

                if (!videosResult.Succeeded)
                {
                    // The service's own error message is preferred. The generic message is used
                    // only when the service gives none.
                    return !string.IsNullOrEmpty(videosResult.ErrorMessage)
                               ? new ServiceResponse(videosResult.ErrorMessage)
                               : new ServiceResponse(ErrorMessages.Something_went_wrong);
                }

                if (this.CancellationTokenSource.IsCancellationRequested)
                {
                    return new ServiceResponse();
                }

                var stagedProfilesResults = await this.profileService.GetStagedProfiles(this.tiles.Length);

                if (!stagedProfilesResults.Succeeded)
                {
                    return stagedProfilesResults;
                }

                if (this.CancellationTokenSource.IsCancellationRequested)
                {
                    return new ServiceResponse();
                }

                var matches = stagedProfilesResults.Entities.ToArray();

                Device.BeginInvokeOnMainThread(
                    () =>
                    {
                        // Even slots swipe left and odd slots swipe right. Videos go to the slots
                        // in order. For example, four matches fill slots 0 to 3 and leave slots 4
                        // and 5 without a video.
                        for (int i = 0; i < this.tiles.Length; i++)
                        {
                            this.tiles[i] = new TileViewModel(
                                this.SelectCommand,
                                i % 2 == 0
                                    ? SwipeGestureDirection.Left
                                    : SwipeGestureDirection.Right,
                                this.profileService,
                                this.soundService)
                            {
                                AlertHandler = this.AlertHandler,
                                Navigation = this.Navigation,
                                CurrentVideo = i < matches.Length ? matches[i] : null
                            };

                            // Lets this class notice when a tile loses its video, so it can warn
                            // once the last tile is empty.
                            this.tiles[i].CurrentVideoChanged += this.OnCurrentVideoChanged;

                            // The slots are written directly instead of through the Video setters,
                            // so the binding names are raised here, for example "Video1" for index
                            // 0.
                            this.NotifyPropertyChanged("Video" + (i + 1));
                        }

                        if (matches.Length == 0)
                        {
                            this.DisplayAlert(
                                Resources.AppResources.OopsTitle,
                                ErrorMessages.NoVideosLeftToView,
                                Resources.AppResources.OkButton);
                        }
                    });

                return new ServiceResponse();
            }
            catch (Exception exception)
            {
                Logger.Current.Error("EnsureInitialized failed", exception);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Only a tile losing its video can trigger the alert, and only when every tile is then
        /// empty.
        /// </summary>
        private void OnCurrentVideoChanged(TileViewModel tileViewModel)
        {
            if (tileViewModel.CurrentVideo == null)
            {
                if (this.tiles.All(p => p.CurrentVideo == null))
                {
                    Device.BeginInvokeOnMainThread(
                        () => this.DisplayAlert(
                            Resources.AppResources.OopsTitle,
                            ErrorMessages.NoVideosLeftToView,
                            Resources.AppResources.OkButton));
                }
            }
        }

        /// <summary>
        /// Closing the detail view pauses playback, shows the tile's mosaic again, resets the
        /// detail Like flag and, when asked, moves the tile to its next video. It closes an open
        /// report popup and clears its message before the close animation runs. Nothing happens
        /// when there is no selection or no tile shows the selected video.
        /// </summary>
        private async Task HideDetails(bool switchVideo = false)
        {
            if (this.SelectedProfile.CurrentVideo == null)
            {
                return;
            }

            if (this.SelectedProfile.IsPlaying)
            {
                this.SelectedProfile.PlayCommand.Execute(null);
            }

            var tile = this.tiles.FirstOrDefault(q => q.CurrentVideo == this.SelectedProfile.CurrentVideo);

            if (tile == null)
            {
                return;
            }

            tile.MosaicVisible = true;

            this.SelectedProfile.Like = false;

            if (switchVideo)
            {
                await tile.SwitchVideo();
            }

            if (this.ReportProfile.ShowPopup)
            {
                this.ReportProfile.Message = string.Empty;
                this.ReportProfile.ShowPopup = false;
            }

            this.HideDetailsAnimatedCommand.Execute(tile);
        }

        /// <summary>
        /// The like state chosen in the detail view is copied to the tile, and the tile sends the
        /// opinion. A missing selection or tile gives the generic error response.
        /// </summary>
        private async Task<AddOpinionResponse> GiveOpinionOfCurrentProfile()
        {
            if (this.SelectedProfile.CurrentVideo == null)
            {
                return new AddOpinionResponse(ErrorMessages.Something_went_wrong);
            }

            var tile = this.tiles.FirstOrDefault(q => q.CurrentVideo == this.SelectedProfile.CurrentVideo);

            if (tile == null)
            {
                return new AddOpinionResponse(ErrorMessages.Something_went_wrong);
            }

            tile.Like = this.SelectedProfile.Like;

            var response = await tile.GiveOpinionVideo();

            if (tile.Like && response.Succeeded)
            {
                // Don't put a heart on the overview tile after a "like"
                tile.Like = false;
            }

            return response;
        }

        /// <summary>
        /// OtherOpinion is a nullable bool, so only an explicit true takes the chat path. In that
        /// case the tile moves to its next video and the whole main page is replaced with the chat
        /// overview, which opens the chat with OtherProfileId. Any other answer closes the details
        /// and switches that tile's video.
        /// </summary>
        private async Task OnAfterLike(AddOpinionResponse response)
        {
            if (response.OtherOpinion == true)
            {
                var tile = this.tiles.FirstOrDefault(q => q.CurrentVideo == this.SelectedProfile.CurrentVideo);

                if (tile != null)
                {
                    await tile.SwitchVideo();
                }

                Application.Current.MainPage = new Pages.NavigationPage(
                    (Pages.MainTabPage)ViewFactory.CreatePage<ChatOverviewViewModel>(
                        (model, page) => model.LoadChatPage(response.OtherProfileId), 
                        false));
            }
            else
            {
                await this.HideDetails(true);
            }
        }

        /// <summary>
        /// Does nothing until a profile has been selected. Each click flips the report popup, and
        /// opening it pauses a playing video.
        /// </summary>
        private void ReportButtonClicked()
        {
            if (this.ReportProfile.ProfileId.Equals(Guid.Empty))
            {
                return;
            }

            this.ReportProfile.ShowPopup = !this.ReportProfile.ShowPopup;

            if (this.ReportProfile.ShowPopup && this.SelectedProfile.Status == VideoStatus.Playing)
            {
                this.SelectedProfile.PlayCommand.Execute(null);
            }
        }
        #endregion
    }
}
