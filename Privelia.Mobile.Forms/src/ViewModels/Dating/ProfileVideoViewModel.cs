/*
 * Handles liking the profile video shown on this page, and setting CurrentVideo resets the like
 * flag and puts playback into the loading state. LikeCommand hands a playing video to PlayCommand,
 * marks the like at once and awaits the before-like delegate. It then either confirms with a sound
 * and LikedEvent or rolls the flag back. LikeAnimationFinished later passes a response to the
 * after-like delegate.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Forms.ViewModels.Dating
{
    using Xamarin.Forms;

    /// <summary>
    /// ViewModel of the profile video page.
    /// </summary>
    public class ProfileVideoViewModel : VideoViewModelBase
    {
        private readonly ILocalSoundService localSoundService;
        private readonly Func<AddOpinionResponse, Task> afterlikeAction;
        private readonly Func<Task<AddOpinionResponse>> beforelikeAction;

        private Command likedCommand;

        private Profile currentVideo;

        private bool like;

        private bool isOwnProfile;

        private bool isChatProfile;

        private Command<ProfileBase> dislikedCommand;

        public event Action<bool, AddOpinionResponse> LikedEvent;


        /// <summary>
        /// Either delegate may be null: without beforelikeAction LikeCommand does nothing, and
        /// without afterlikeAction LikeAnimationFinished just completes.
        /// </summary>
        public ProfileVideoViewModel(
            ILocalSoundService localSoundService, 
            Func<Task<AddOpinionResponse>> beforelikeAction, 
            Func<AddOpinionResponse, Task> afterlikeAction)
        {
            this.localSoundService = localSoundService;
            this.beforelikeAction = beforelikeAction;

            this.afterlikeAction = afterlikeAction;
        }

        public Profile CurrentVideo
        {
            get { return this.currentVideo; }
            // Each new video starts unliked and in the Loading state, whatever the like and
            // playback state of the previous video were.
            set
            {
                this.SetProperty(ref this.currentVideo, value);
                this.Like = false;
                this.Status = VideoStatus.Loading;
            }
        }

        public bool Like
        {
            get { return this.like; }
            set { this.SetProperty(ref this.like, value); }
        }

        public bool IsOwnProfile
        {
            get { return this.isOwnProfile; }
            set
            {
                // This refreshes LikeCommand's enabled state, since its canExecute reads this
                // flag.
                this.SetProperty(ref this.isOwnProfile, value);
                this.LikeCommand.ChangeCanExecute();
            }
        }
        
        public bool IsChatProfile
        {
            get { return this.isChatProfile; }
            set
            {
                // This refreshes LikeCommand's enabled state too, although canExecute checks only
                // IsOwnProfile and Like; a chat profile is turned away inside the command body
                // instead.
                this.SetProperty(ref this.isChatProfile, value);
                this.LikeCommand.ChangeCanExecute();
            }
        }


        public Command<ProfileBase> DislikedCommand
        {
            get { return this.dislikedCommand; }
            set { this.SetProperty(ref this.dislikedCommand, value); }
        }

        public Command LikeCommand
        {
            get
            {
                return this.likedCommand ??
                       (this.likedCommand =
                           new Command(async () =>
                           {
                               // Like is checked here as well as in canExecute because it is set
                               // to true before the await below, so a second tap during the
                               // request finds it true and does nothing.
                               if (!this.Like && !this.IsOwnProfile && !this.IsChatProfile && this.beforelikeAction != null)
                               {
                                   // A playing video is passed to PlayCommand before the like
                                   // request starts.
                                   if (this.IsPlaying)
                                   {
                                       this.PlayCommand.Execute(null);
                                   }

                                   this.Like = true;
                                   var response = await this.beforelikeAction();

                                   if (response.Succeeded)
                                   {
                                       // Like is read again after the await: if CurrentVideo was
                                       // replaced meanwhile, its setter has reset Like to false,
                                       // so the unlike sound plays and LikedEvent reports false.
                                       this.localSoundService.PlayLocalSound(this.Like ? LocalSound.Like : LocalSound.Unlike);
                                       if (this.LikedEvent != null)
                                       {
                                           this.LikedEvent(this.Like, response);
                                       }
                                   }
                                   else
                                   {
                                       // On failure the early flag is rolled back, so the like can
                                       // be tried again.
                                       this.Like = false;
                                   }

                           
                               }
                           }, () => !this.IsOwnProfile && !this.Like));

            }
        }

        /// <summary>
        /// Passes the given response to the after-like delegate; the task completes at once when
        /// none was supplied.
        /// </summary>
        public async Task LikeAnimationFinished(AddOpinionResponse response)
        {
            if (this.afterlikeAction != null)
            {
                await this.afterlikeAction(response);
            }
        }
    }
}
