/*
 * Backs a chat profile entry by holding the current ChatProfile and opening either a full profile
 * view or a chat screen as a modal page. Each push hands the new view model a setup callback
 * through PushModalAsync. The two open commands share the IsCommandExecuting flag, which blocks a
 * second open while a push is in progress. OnChatOpen, OnChatClose, OnProfileClosed and
 * CloseChatView are read when they run, while the dislike commands are copied into the profile
 * model when it opens.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels.Chat
{
    public class ChatProfileViewModel : NavigationViewModel
    {
        /// <summary>
        /// This is the profile handed to whichever modal opens next; a modal that is already open
        /// keeps the reference it received when it opened, even if this later changes.
        /// </summary>
        private ChatProfile currentChatProfile;

        public Action OnChatOpen { get; set; }

        public Action OnChatClose { get; set; }

        public Action OnProfileClosed { get; set; }

        public ChatProfile CurrentChatProfile
        {
            get { return this.currentChatProfile; }
            set { this.SetProperty(ref this.currentChatProfile, value); }
        }

        public Command OpenProfileViewCommand
        {
            get
            {
                return this.openProfileViewCommand ??
                       (this.openProfileViewCommand =
                           new Command(
                               async () =>
                               {
                                   // The flag is raised before the push and cleared after it
                                   // completes, so the canExecute check rejects taps until the
                                   // modal page has been pushed.
                                   this.IsCommandExecuting = true;
                                   this.OpenProfileViewCommand.ChangeCanExecute();
                                   await
                                       this.Navigation.PushModalAsync<ProfileViewModel>(
                                           this.OpenProfileViewModel);
                                   this.IsCommandExecuting = false;
                                   this.OpenProfileViewCommand.ChangeCanExecute();
                               },
                               () => !this.IsCommandExecuting));
            }
        }

        public Command OpenChatScreenCommand
        {
            get
            {
                return this.openChatScreenCommand ??
                       (this.openChatScreenCommand =
                           new Command(async chatProfile =>
                           {
                               this.IsCommandExecuting = true;
                               this.OpenChatScreenCommand.ChangeCanExecute();
                               // When a chat-open callback is set, it runs first and the push
                               // waits a fixed 2000 ms after it; with no callback the chat opens
                               // at once.
                               if (this.OnChatOpen != null)
                               {
                                   this.OnChatOpen();
                                   await Task.Delay(2000);
                               }

                               await
                                   this.Navigation.PushModalAsync<ChatViewModel>(
                                       this.OpenChatWindowModel);
                               this.IsCommandExecuting = false;
                               this.OpenChatScreenCommand.ChangeCanExecute();
                           }, chatProfile => !this.IsCommandExecuting));
            }
        }
        private Command<ChatProfile> closeChatView;

        public Command<ChatProfile> CloseChatView
        {
            get { return this.closeChatView; }
            set { this.SetProperty(ref this.closeChatView, value); }
        }

        private Command<ProfileBase> dislikedCommand;

        public Command<ProfileBase> DislikedChatOverviewCommand
        {
            get
            {
                return this.dislikedCommand;
            }

            set { this.SetProperty(ref this.dislikedCommand, value); }
        }

        private Command<ProfileBase> dislikedProfileCommand;

        public Command<ProfileBase> DislikedProfileCommand
        {
            get { return this.dislikedProfileCommand; }
            set { this.SetProperty(ref this.dislikedProfileCommand, value); }
        }

        private Command<ChatProfile> reportCommand;
        private Command openProfileViewCommand;
        private Command openChatScreenCommand;
        private VideoStatus status;
        private Command playCommand;

        public Command<ChatProfile> ReportCommand
        {
            get { return this.reportCommand; }
            set
            {
                this.SetProperty(ref this.reportCommand, value);
            }
        }

        public VideoStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.SetProperty(ref this.status, value);
            }
        }

        public Command PlayCommand
        {
            get
            {
                return this.playCommand;
            }
            set
            {
                this.SetProperty(ref this.playCommand, value);
            }
        }

        /// <summary>
        /// Besides the setter, this raises the CurrentChatProfile notification explicitly, so every
        /// call tells bound views to re-read the profile, even when the same instance is passed
        /// again.
        /// </summary>
        public void UpdateProfile(ChatProfile profile)
        {
            this.CurrentChatProfile = profile;
            this.NotifyPropertyChanged("CurrentChatProfile");
        }

        /// <summary>
        /// Setup callback for the pushed ProfileViewModel: it copies the current dislike commands
        /// and profile into it. The OnClose it installs looks up OnProfileClosed only when the
        /// profile closes, so a handler assigned after opening still runs.
        /// </summary>
        private void OpenProfileViewModel(ProfileViewModel model, Page page)
        {
            model.DislikedCommand = this.dislikedCommand;
            model.DislikedProfileCommand = this.dislikedProfileCommand;
            model.Profile = this.CurrentChatProfile;
            model.OnClose = () =>
            {
                if (this.OnProfileClosed != null)
                {
                    this.OnProfileClosed();
                }
            };
        }

        /// <summary>
        /// Setup callback for the pushed ChatViewModel. The close command it installs runs
        /// OnChatClose first, then forwards its ChatProfile argument to this view model's
        /// CloseChatView, each only if set at the moment of closing.
        /// </summary>
        private void OpenChatWindowModel(ChatViewModel model, Page page)
        {
            model.CloseChatView = new Command<ChatProfile>(
                (ChatProfile arg) =>
                {
                    if (this.OnChatClose != null)
                    {
                        this.OnChatClose();
                    }

                    if (this.CloseChatView != null)
                    {
                        this.CloseChatView.Execute(arg);
                    }
                });
            model.ChatProfile = this.CurrentChatProfile;
        }
    }
}
