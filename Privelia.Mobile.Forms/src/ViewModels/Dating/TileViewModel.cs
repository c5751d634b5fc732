/*
 * A view model for one video tile: it holds the profile being shown and whether the user likes it.
 * On a swipe it sends a like or dislike to the profile service, plays a sound, then asks the
 * service to replace the shown profile with a newly staged one. Setting CurrentVideo refreshes
 * HasProfile and raises CurrentVideoChanged, so swiping, an unplayable video and unstaging all
 * reach observers through that one setter. Likes are capped by counters on the app-wide profile
 * status, and this code raises the used count after each successful like.
 */
using Privelia.Mobile.Forms.Factories;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Pages;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using Xamarin.Forms;
using Privelia.Mobile.Forms.ViewModels.Menu;

namespace Privelia.Mobile.Forms.ViewModels.Dating
{
    public class TileViewModel : VideoViewModelBase
    {
        /// <summary>
        /// Set from the constructor and exposed through AllowedSwipeDirection; nothing else in this
        /// class reads it.
        /// </summary>
        SwipeGestureDirection allowedSwipeDirection;

        #region Services
        readonly IProfileService profileService;
        readonly ILocalSoundService localSoundService;
        #endregion

        #region Commands
        /// <summary>
        /// Supplied by the owner; TappedCommand runs it with this tile as the parameter, so one
        /// handler can serve many tiles.
        /// </summary>
        readonly Command<TileViewModel> selectedCommand;

        /// <summary>
        /// These commands are created on first access and cached, so repeated binding reads get the
        /// same instance.
        /// </summary>
        Command swipeCommand;
        Command tappedCommand;
        Command likedCommand;
        #endregion

        #region Properties
        double shiftedPosition;
        Profile currentVideo;
        bool like;
        bool mosaicVisible;
        Command notPlayableCommand;

        public TileViewModel(Command<TileViewModel> selectedCommand, SwipeGestureDirection allowedSwipeDirection, IProfileService profileService, ILocalSoundService localSoundService)
        {
            this.selectedCommand = selectedCommand;
            this.allowedSwipeDirection = allowedSwipeDirection;
            this.profileService = profileService;
            this.localSoundService = localSoundService;

            // The mosaic starts visible; only the MosaicVisible setter changes it afterwards.
            mosaicVisible = true;
        }

        /// <summary>
        /// This event is invoked for each watched profile-video
        /// </summary>
        public event Action<TileViewModel> CurrentVideoChanged;

        /// <summary>
        /// The current video this viewmodel represents
        /// </summary>
        public Profile CurrentVideo
        {
            get
            {
                return currentVideo;
            }
            set
            {
                // When the new value compares equal to the current one, no notification is raised
                // and CurrentVideoChanged does not fire.
                if (currentVideo != value)
                {
                    SetProperty(ref currentVideo, value);
                    // HasProfile is computed from CurrentVideo, so its change has to be announced
                    // by hand.
                    NotifyPropertyChanged("HasProfile");
                    if (CurrentVideoChanged != null)
                    {
                        CurrentVideoChanged(this);
                    }
                }
            }
        }

        /// <summary>
        /// Tests wether the CurrentVideo property is not null
        /// </summary>
        public bool HasProfile
        {
            get { return CurrentVideo != null; }
        }

        public double ShiftedPosition
        {
            get
            {
                return shiftedPosition;
            }
            set
            {
                SetProperty(ref shiftedPosition, value);
            }
        }

        public bool MosaicVisible
        {
            get
            {
                return mosaicVisible;
            }
            set
            {
                SetProperty(ref mosaicVisible, value);
            }
        }

        public bool Like
        {
            get
            {
                return like;
            }
            set
            {
                SetProperty(ref like, value);
                // LikeText is derived from Like, so bindings to it are refreshed here.
                NotifyPropertyChanged("LikeText");
            }
        }

        public string LikeText
        {
            get { return Like ? "Don't like this" : "Like this"; }
        }

        public SwipeGestureDirection AllowedSwipeDirection
        {
            get
            {
                return allowedSwipeDirection;
            }
            set
            {
                SetProperty(ref allowedSwipeDirection, value);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// The command triggered if the user taps on the video
        /// </summary>
        public Command TappedCommand
        {
            get { return tappedCommand ?? (tappedCommand = new Command(() => selectedCommand.Execute(this))); }
        }

        /// <summary>
        /// This command is used when a swipe is performed
        /// </summary>
        public Command SwipeCommand
        {
            // The command parameter is ignored; the like state comes from the Like property.
            get { return swipeCommand ?? (swipeCommand = new Command(async p =>
            {
                // Failures in giving the opinion or playing the sound are logged and swallowed so
                // the tile still moves on to a new video; failures from SwitchVideo are not caught
                // here.
                try
                {
                    // The returned response is not inspected, so even a refused like (for example,
                    // no likes left) still plays the sound and switches the video.
                    await GiveOpinionVideo();
                    localSoundService.PlayLocalSound(LocalSound.Swipe);
                }
                catch (Exception e)
                {
                    Logger.Current.Warning("Swiping video - Give opinion of video or playing sound failed", e);
                }

                await SwitchVideo();
            })); }
        }

        /// <summary>
        /// This commands is used when the user likes a profile.
        /// </summary>
        public Command LikeCommand
        {
            // Flips the like state; the Like setter also refreshes LikeText.
            get { return likedCommand ?? (likedCommand = new Command(p => Like = !Like)); }
        }
        public Command VideoNotPlayableCommand
        {
            get { return notPlayableCommand ?? (notPlayableCommand = new Command(async () =>
            {
                // Runs the switch on the main thread, since changing CurrentVideo updates bound
                // UI.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    await SwitchVideo();
                });
            })); }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sends a like when Like is true and a dislike otherwise. Both paths read CurrentVideo.Id,
        /// so a profile must be shown. The result carries an error message whenever no like reached
        /// the server.
        /// </summary>
        public async Task<AddOpinionResponse> GiveOpinionVideo()
        {
            AddOpinionResponse result;
            ProfileStatusDto status = App.CurrentApp.ProfileStatus;
            // Without a profile status or profile id, no service call is made and an error
            // response is returned.
            if (status == null || status.ProfileId == null)
            {
                Logger.Current.Warning("Trying to give an opinion while the profilestatus is null or no profile id.");
                result = new AddOpinionResponse(ErrorMessages.Something_went_wrong);
            }
            else
            {
                if (Like)
                {
                    Logger.Current.Track("Give positive opinion of video.", new Dictionary<string, string> { { "profileId", CurrentVideo.Id.ToString() } });
                    // Example: UsedLikes 5 and PurchasedLikes 5 gives 5 >= 5, so no likes remain.
                    // Like is reset to false and the user is offered a purchase.
                    if (Like && status.UsedLikes >= status.PurchasedLikes)
                    {
                        Like = false;

                        var answer = await DisplayAlert(Resources.AppResources.NoLikesAlertTitle, Resources.AppResources.NoLikesAlertMessage, Resources.AppResources.YesButton, Resources.AppResources.NoButton);

                        if (answer)
                        {
                            // A yes answer replaces the whole navigation stack with one rooted at
                            // the main menu, then pushes the purchase page on top.
                            Application.Current.MainPage = new Pages.NavigationPage((MainTabPage)ViewFactory.CreatePage<MainMenuViewModel>());
                            await Application.Current.MainPage.Navigation.PushAsync(ViewFactory.CreatePage<PurchaseItemsViewModel>());
                        }

                        // An error response is returned even after navigating, because no like was
                        // sent.
                        result = new AddOpinionResponse(ErrorMessages.Something_went_wrong);
                    }
                    else
                    {
                        AddOpinionResponse likeResponse = await profileService.Like(CurrentVideo.Id, status.ProfileId.Value);
                        if (likeResponse.Succeeded)
                        {
                            Logger.Current.Track("Sent like to the server.", new Dictionary<string, string> { { "profileId", CurrentVideo.Id.ToString() } });
                            // The local used-likes counter is raised only after the server accepts
                            // the like, so later swipes check the limit against an up-to-date
                            // count.
                            App.CurrentApp.ProfileStatus.UsedLikes += 1;
                        }
                        else
                        {
                            await DisplayAlert(Resources.AppResources.OopsTitle, likeResponse.ErrorMessage, Resources.AppResources.OkButton);
                        }
                        result = likeResponse;
                    }
                }
                else
                {
                    Logger.Current.Track("Give negative opinion of video.", new Dictionary<string, string> { { "profileId", CurrentVideo.Id.ToString() } });
                    // The dislike response is discarded, and a default response is returned
                    // regardless of its outcome.
                    await profileService.Dislike(CurrentVideo.Id, status.ProfileId.Value);
                    result = new AddOpinionResponse();
                }
            }
            return result;
        }

        public async Task SwitchVideo()
        {
            // Needs CurrentVideo to be non-null. On failure the tile is cleared, so HasProfile
            // becomes false.
            var response = await profileService.StageNewProfileAndReplaceOldProfile(CurrentVideo.Id);
            if (response.Succeeded)
            {
                CurrentVideo = response.Entity;
            }
            else
            {
                CurrentVideo = null;
            }
        }

        public async Task UnstageVideo()
        {
            // Only a successful unstage clears the tile; on failure the current profile stays
            // shown.
            var response = await profileService.UnstageProfile(CurrentVideo.Id);
            if (response.Succeeded)
            {
                this.CurrentVideo = null;
            }
        }
        #endregion
    }
}
