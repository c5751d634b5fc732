using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;
using Xamarin.Forms;
using AppResources = Privelia.Mobile.Forms.Resources.AppResources;
using Privelia.Mobile.Forms.Extensions;
using Newtonsoft.Json;
using Privelia.Mobile.Forms.Views.Detail;

namespace Privelia.Mobile.Forms.ViewModels.Chat
{
    /// <summary>
    /// The chat overview view model.
    /// </summary>
    public class ChatOverviewViewModel : TabViewModel
    {
        /// <summary>
        /// The chat service.
        /// </summary>
        private readonly IChatService chatService;

        /// <summary>
        /// The profile service.
        /// </summary>
        private readonly IProfileService profileService;

        /// <summary>
        /// The local sound service.
        /// </summary>
        private readonly ILocalSoundService localSoundService;

        /// <summary>
        /// The report profile model.
        /// </summary>
        private readonly ReportProfileViewModel reportProfile;

        /// <summary>
        /// The command that deletes the profile from the chatoverview.
        /// </summary>
        private readonly Command<ProfileBase> dislikeCommand;

        /// <summary>
        /// The command that deletes a non chat profile.
        /// </summary>
        private readonly Command<ProfileBase> dislikeProfileCommand;

        /// <summary>
        /// The report command.
        /// </summary>
        private readonly Command<ChatProfile> reportCommand;

        /// <summary>
        /// A command that can be called when the chat view is closed and the view model needs to collect information.
        /// </summary>
        private readonly Command<ChatProfile> closeChatViewCommand;
        
        /// <summary>
        /// The chat profiles.
        /// </summary>
        private ObservableCollection<ChatProfileViewModel> chatProfiles;

        /// <summary>
        /// The profile id that should be loaded after the view finished loading.
        /// </summary>
        private Guid? profileToLoadAfterLoad;

        /// <summary>
        /// A list of profiles that have been deleted.
        /// </summary>
        private IList<ChatProfileViewModel> removedProfiles;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatOverviewViewModel" /> class.
        /// </summary>
        /// <param name="chatService">The chat service.</param>
        /// <param name="profileService">The profile Service.</param>
        /// <param name="localSoundService">The local sound service.</param>
        public ChatOverviewViewModel(
           IChatService chatService,
           IProfileService profileService,
           ILocalSoundService localSoundService) : base((int)TabType.Chat)
        {
            this.chatService = chatService;
            this.profileService = profileService;
            this.localSoundService = localSoundService;

            // One popup view model is reused for every report; the report command resets it for
            // each profile.
            this.reportProfile = new ReportProfileViewModel(profileService) { Parent = this };

            this.reportCommand = new Command<ChatProfile>(
                (profile) =>
                {
                    this.reportProfile.ProfileId = profile.Id;
                    // Cleared so text typed for a previous report is not shown for the next
                    // profile.
                    this.reportProfile.Message = null;
                    this.reportProfile.ShowPopup = true;
                });

            // False for the overview list; true when the profile page was opened as a modal, which
            // is popped after the dislike.
            this.dislikeCommand = new Command<ProfileBase>((profile) => DislikeProfile(profile, false));
            this.dislikeProfileCommand = new Command<ProfileBase>((profile) => DislikeProfile(profile, true));
            // Can always execute.
            this.closeChatViewCommand = new Command<ChatProfile>(UpdateLastMessageOfProfile, (chatProfile) => true);

            // Opening the overview counts as reading the chats, so the unread count is set to
            // zero.
            if (App.CurrentApp.ProfileStatus != null)
            {
                App.CurrentApp.ProfileStatus.UnreadChatMessages = 0;

                // Send a message to the app that will not trigger the
                // newMessages set in this.ProcessChatMessage
                MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");
            }
        }

        /// <summary>Returns the report profile view model.</summary>
        public ReportProfileViewModel ReportProfile { get { return this.reportProfile; } }

        /// <summary>Returns the chat profiles.</summary>
        public ObservableCollection<ChatProfileViewModel> ChatProfiles
        {
            // Created on first access, so the property never returns null.
            get { return this.chatProfiles ?? (this.chatProfiles = new ObservableCollection<ChatProfileViewModel>()); }
        }

        /// <summary>
        /// Called when the page becomes visible.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (this.ChatProfiles == null) return;

            // Videos paused by the last disappearance resume.
            this.StartPlaying();

            // The load replaces the contents of ChatProfiles, which the page binds to, so it runs
            // on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await this.GetAvailableChatProfiles();
            });

            // Subscribed only while visible; OnDisappearing removes the subscription again.
            MessagingCenter.Subscribe(this, ChatManager.ChatNotificationMessage, (App app, ChatProfile chatProfile) => ChatNotificationReceived(app, chatProfile));
        }

        /// <summary>
        /// Called when the page is no longer visible.
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (this.ChatProfiles == null) return;

            this.StopPlaying();

            MessagingCenter.Unsubscribe<App, ChatProfile>(this, ChatManager.ChatNotificationMessage);
        }

        /// <summary> Stop playing the videos when chat messages are shown.</summary>
        private void StopPlaying()
        {
            if (this.ChatProfiles == null) return;

            // The same PlayCommand is executed to pause here and to resume in StartPlaying.
            foreach (ChatProfileViewModel chatProfile in this.ChatProfiles)
            {
                // Stop playing
                if (chatProfile.Status == VideoStatus.Playing && chatProfile.PlayCommand != null)
                    chatProfile.PlayCommand.Execute(null);
            }
        }

        /// <summary>Resume playing the videos when the chat messages are no longer shown.</summary>
        private void StartPlaying()
        {
            if (this.ChatProfiles == null) return;

            foreach (ChatProfileViewModel chatProfile in this.ChatProfiles)
            {
                // Start playing
                if (chatProfile.Status == VideoStatus.Paused && chatProfile.PlayCommand != null)
                    chatProfile.PlayCommand.Execute(null);
            }
        }

        /// <summary>Load an profile other than the first one of the list.</summary>
        /// <param name="otherProfileId">The other profile id.</param>
        public void LoadChatPage(Guid otherProfileId)
        {
            // Kept until the list has loaded; if it is loaded already, the chat opens at once.
            this.profileToLoadAfterLoad = otherProfileId;
            this.TryLoadInitialDetailChatProfile();
        }

        /// <summary>Chat messages are sent to all viewmodels.</summary>
        /// <param name="app">The application.</param>
        /// <param name="chatProfile">The chat profile.</param>
        private void ChatNotificationReceived(App app, ChatProfile chatProfile)
        {
            // A notification without a profile is ignored, and a profile that is not in the list
            // is not added.
            if (chatProfile == null) return;

            // Find the corresponding profile view model
            var profileViewmodel = this.ChatProfiles.FirstOrDefault(p => p.CurrentChatProfile.Id == chatProfile.Id);
            if (profileViewmodel != null)
            {
                profileViewmodel.CurrentChatProfile = chatProfile;
                

                // Move the profile ahead of the first profile that has an older
                // chatprofile message.

                var profileToMoveBefore = this.ChatProfiles.FirstOrDefault(p => p.CurrentChatProfile.Id != chatProfile.Id && p.CurrentChatProfile.LastInteraction < chatProfile.LastInteraction);
                // Example: A 10:00, B 09:00, C 08:00 and a message for C at 09:30: B is the first
                // older one, so C moves from index 2 to 1, giving A, C, B.
                var newIndex = profileToMoveBefore == null ? 0 : this.ChatProfiles.IndexOf(profileToMoveBefore);
                var currentIndex = this.ChatProfiles.IndexOf(profileViewmodel);
                // Move takes the item out first, so a target after its current place is one lower.
                // Example: A at 0 updated to 08:30 finds C at 2 and moves to 1.
                if (newIndex > currentIndex)
                {
                    newIndex--;
                }

                if (currentIndex != newIndex)
                {
                    this.ChatProfiles.Move(currentIndex, newIndex);
                }
            }
        }
        
        /// <summary>Deletes the profile.</summary>
        /// <param name="profile">The profile.</param>
        /// <param name="popmodalPage">if set to <c>true</c> [popmodal page].</param>
        private void DislikeProfile(ProfileBase profile, bool popmodalPage)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var confirm = await this.DisplayAlert(AppResources.DislikeMessageTitle, AppResources.DislikeMessage, AppResources.OkButton, AppResources.CancelButton);
                if (confirm)
                {
                    this.localSoundService.PlayLocalSound(LocalSound.Buzzer);

                    // Without an own profile id no service call is made, yet the profile is still
                    // removed from the list below.
                    if (App.CurrentApp.ProfileStatus.ProfileId != null)
                    {
                        // Wait until profile was deleted
                        await this.profileService.Dislike(profile.Id, App.CurrentApp.ProfileStatus.ProfileId.Value);
                        // Runs only after the dislike call has finished.
                        await this.profileService.SynchronizeLikesAndViewDates();
                    }

                    if (popmodalPage)
                    {
                        // close profile page, when opened by notification bar
                        await this.Navigation.PopModalAsync();
                    }

                    // Find the profile view model and remove it from the list
                    ChatProfileViewModel profileViewmodel = this.ChatProfiles.FirstOrDefault(p => p.CurrentChatProfile.Id == profile.Id);
                    // Remove of a null returns false, so a profile that is not in the list changes
                    // nothing.
                    this.ChatProfiles.Remove(profileViewmodel);
                }
            });

        }
        
        /// <summary>Updates the last message of profile.</summary>
        /// <param name="profile">The profile.</param>
        private void UpdateLastMessageOfProfile(ChatProfile profile)
        {
            // Only the first entry with the id is updated.
            foreach (var chatProfile in this.ChatProfiles)
            {
                if (chatProfile.CurrentChatProfile.Id == profile.Id)
                {
                    chatProfile.UpdateProfile(profile);
                    break;
                }
            }
        }

        /// <summary>Gets the available chat profiles.</summary>
        /// <returns>A <see cref="Task"/>.</returns>
        private async Task GetAvailableChatProfiles()
        {
            // While IsBusy is true, TryLoadInitialDetailChatProfile does nothing.
            this.IsBusy = true;
            EntitiesResponse<ChatProfile> serviceResponse = await this.chatService.GetAvailableChatProfiles();
            this.IsBusy = false;

            // The response is shown before the list is touched; on failure the old list stays as
            // it was.
            await this.DisplayServiceResponse(serviceResponse);
            if (serviceResponse.Succeeded)
            {
                // Rebuilt from new view models, so any per-item state such as a video's status
                // starts over.
                this.ChatProfiles.Clear();
                foreach (var item in serviceResponse.Entities)
                {
                    this.ChatProfiles.Add(new ChatProfileViewModel
                    {
                        Navigation = this.Navigation,
                        CurrentChatProfile = item,
                        ReportCommand = this.reportCommand,
                        DislikedChatOverviewCommand = this.dislikeCommand,
                        DislikedProfileCommand = this.dislikeProfileCommand,
                        CloseChatView = this.closeChatViewCommand,
                        OnChatOpen = () => StopPlaying(),
                        OnChatClose = () => StartPlaying()
                    });
                }

                // Opens a chat that LoadChatPage requested before the list had loaded.
                this.TryLoadInitialDetailChatProfile();
            }
        }

        /// <summary>Updates the chat profiles.</summary>
        /// <returns>A <see cref="Task"/>.</returns>
        private async Task UpdateChatProfiles()
        {
            EntitiesResponse<ChatProfile> serviceResponse = await this.chatService.GetAvailableChatProfiles();
            if (serviceResponse.Succeeded)
            {
                foreach (ChatProfileViewModel profile in this.ChatProfiles.Where(p => p.CurrentChatProfile != null))
                {
                    profile.CurrentChatProfile = serviceResponse.Entities.SingleOrDefault(p => p.Id == profile.CurrentChatProfile.Id);
                }
            }
        }

        /// <summary>Tries to open the detail page of an specific profile.</summary>
        private void TryLoadInitialDetailChatProfile()
        {
            // Waits for a finished, non-empty list; an empty result keeps the request pending.
            if (!this.IsBusy && this.ChatProfiles.Any() && this.profileToLoadAfterLoad.HasValue)
            {
                // SingleOrDefault throws if two entries share the id.
                var chatProfile = this.ChatProfiles.SingleOrDefault(p => p.CurrentChatProfile.Id == this.profileToLoadAfterLoad);
                if (chatProfile != null)
                {
                    chatProfile.OpenChatScreenCommand.Execute(null);
                }
              
                // Cleared even when the id is not in the list, so each request opens a chat at
                // most once.
                this.profileToLoadAfterLoad = null;
            }
        }
    }
}
