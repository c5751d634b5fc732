/*
 * Runs one chat conversation screen for a single profile: it loads that profile's recent messages,
 * shows outgoing messages immediately, and then reconciles them with the server's answer through
 * App.ChatManager. Assigning ChatProfile registers this view model for the profile's
 * incoming-message and sent-confirmation callbacks. OnAppearing then starts an online-status poll
 * and the first message load, and OnDisappearing stops the poll and unregisters the callbacks.
 * Messages not yet confirmed are marked by an empty Guid Id, and the confirmation, failure, retry
 * and proxy-error paths each find and remove them by that marker. Changes to the bound Chats
 * collection are posted to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using Privelia.Mobile.Extensions;
using Privelia.Mobile.Forms.Resources;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.ViewModels.Chat
{
    public class ChatViewModel : NavigationViewModel
    {
        /// <summary>
        /// Delay in milliseconds between online-status checks in OnlineChecker, so 20000 means one
        /// check every 20 seconds.
        /// </summary>
        private const int OnlineTimeCheckInterval = 20000;
        /// <summary>
        /// Upper bound on the number of messages requested from GetChatsForProfile when the screen
        /// loads.
        /// </summary>
        private const int MaximumEntities = 40;
        private readonly IChatService chatService;
        private Command sendCommand;
        private ChatProfile chatProfile;
        private ObservableCollection<Model.Chat> chatList;
        private Command scrollToBottomCommand;
        private Command backCommand;
        private Command openProfileViewCommand;
        private Command<ChatProfile> closeChatView;
        /// <summary>
        /// Set while the OnlineChecker loop is alive, so a second call returns instead of starting
        /// a parallel loop.
        /// </summary>
        private bool onlineTimerRunning;
        /// <summary>
        /// Loop condition for OnlineChecker; OnDisappearing clears it to end polling.
        /// </summary>
        private bool timerEnabled;
        private string chatMessage;
        private bool sendingEnabled;

        /// <summary>
        /// Opening the chat resets the global unread counter and broadcasts "BatchMessageChanged"
        /// so other views can refresh their badge.
        /// </summary>
        public ChatViewModel(IChatService chatService)
        {
            this.chatService = chatService;

            if (App.CurrentApp.ProfileStatus != null)
            {
                App.CurrentApp.ProfileStatus.UnreadChatMessages = 0;
                MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");
            }

            App.ChatManager.SendingEnabledChanged += (enabled) =>
            {
                SendingEnabled = enabled;
            };

            App.ChatManager.RetrySendMessageRequested += this.OnRetryMessageSend;
            App.ChatManager.ProxyErrorReceived += this.OnProxyError;

            // Copies the manager's current state so SendCommand can execute correctly before any
            // SendingEnabledChanged event arrives.
            SendingEnabled = App.ChatManager.SendingEnabled;
        }

        public ChatProfile ChatProfile
        {
            get
            {
                return chatProfile;
            }
            set
            {
                // Every non-null assignment registers with the chat manager under the profile Id,
                // including the reassignment in UpdateChatMessages. A null value is stored without
                // registering.
                if (value != null)
                {
                    App.ChatManager.RegisterForProfileMessages(this, value.Id, OnMessageReceived, OnMessageSentToServer);
                }

                SetProperty(ref chatProfile, value);
            }
        }

        public ObservableCollection<Model.Chat> Chats
        {
            get { return chatList; }
            set { SetProperty(ref chatList, value); }
        }

        public string ChatMessage
        {
            get { return chatMessage; }
            set { SetProperty(ref chatMessage, value); }
        }

        /// <summary>
        /// Plain auto-property, so callers raise its change notification by hand through
        /// NotifyPropertyChanged("ChatError").
        /// </summary>
        public bool ChatError { get; set; }

        public Command ScrollToBottomCommand
        {
            get { return scrollToBottomCommand; }
            set { SetProperty(ref scrollToBottomCommand, value); }
        }

        public Command SendCommand
        {
            get
            {
                // Created once on first access; it can execute only while SendingEnabled is true.
                return sendCommand ?? (sendCommand = new Command(async () =>
                {
                    await Send();
                }, () => SendingEnabled));
            }
        }

        /// <summary>
        /// Sends whatever is in the input box. SendChatMessage clears the box after queuing the
        /// local copy.
        /// </summary>
        private async Task Send()
        {
            IsBusy = true;
            SendCommand.ChangeCanExecute();
            await SendChatMessage(ChatMessage);
            IsBusy = false;
            SendCommand.ChangeCanExecute();
        }

        public Command BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new Command(async () =>
                {
                    await Navigation.TryPopModalAsync();
                }, () => true));
            }
        }

        public Command OpenProfileViewCommand
        {
            get
            {
                return openProfileViewCommand ?? (openProfileViewCommand = new Command(async () =>
                {
                    // The flag and ChangeCanExecute disable the command while the modal push is
                    // running, so a double tap cannot open two profile views.
                    IsCommandExecuting = true;
                    OpenProfileViewCommand.ChangeCanExecute();
                    await Navigation.PushModalAsync<Dating.ProfileViewModel>(OnProfileViewNavigation);
                    IsCommandExecuting = false;
                    OpenProfileViewCommand.ChangeCanExecute();
                }, () => !IsCommandExecuting));
            }
        }

        /// <summary>
        /// Supplied from outside; OnDisappearing executes it with the current profile when the
        /// screen closes.
        /// </summary>
        public Command<ChatProfile> CloseChatView
        {
            get { return closeChatView; }
            set { SetProperty(ref closeChatView, value); }
        }
        
        public bool SendingEnabled
        {
            get
            {
                return sendingEnabled;
            }
            set
            {
                // Re-evaluates SendCommand's predicate so a bound send button enables or disables
                // as the manager reports connectivity.
                SetProperty(ref sendingEnabled, value);
                this.SendCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Chooses the footnote status. Logged in with a last login more than 60 s ago gives
        /// ActiveNotServer (for example 90 s ago), while logged in otherwise gives ActiveRecently
        /// (for example 30 s ago). Not logged in with a last login over a month ago (for example 45
        /// days) gives Inactive, and anything else gives ActiveNotServer. ChatProfile must be
        /// non-null.
        /// </summary>
        public int ProfileStatusTextEnum
        {
            get
            {
                DateTime? lastLoggedInDateTimeLocal = null;
                if (ChatProfile.LastLoggedInDateTime.HasValue)
                {
                    // UTC values are converted to local time so they can be compared with
                    // DateTime.Now below.
                    lastLoggedInDateTimeLocal = ChatProfile.LastLoggedInDateTime.Value.Kind == DateTimeKind.Utc ?
                        ChatProfile.LastLoggedInDateTime.Value.ToLocalTime() :
                        ChatProfile.LastLoggedInDateTime.Value;
                }

                if (ChatProfile.IsLoggedIn && lastLoggedInDateTimeLocal.HasValue)
                {
                    if (lastLoggedInDateTimeLocal.Value < DateTime.Now.AddSeconds(-60))
                    {
                        return (int)ProfileFootnoteStatus.ActiveNotServer;
                    }
                }

                if (ChatProfile.IsLoggedIn)
                {
                    return (int)ProfileFootnoteStatus.ActiveRecently;
                }
                
                if (!ChatProfile.IsLoggedIn)
                {
                    if (ChatProfile.LastLoggedInDateTime.HasValue)
                    {
                        // Compares the stored value, not the local copy, against UtcNow.
                        if (ChatProfile.LastLoggedInDateTime < DateTime.UtcNow.AddMonths(-1))
                        {
                            return (int)ProfileFootnoteStatus.Inactive;
                        }
                    }
                }

                return (int)ProfileFootnoteStatus.ActiveNotServer;
            }
        }

        /// <summary>
        /// Removing each handler before adding it keeps exactly one subscription, even though the
        /// constructor subscribed already and the page may appear more than once.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            App.ChatManager.RetrySendMessageRequested -= this.OnRetryMessageSend;
            App.ChatManager.RetrySendMessageRequested += this.OnRetryMessageSend;
            App.ChatManager.ProxyErrorReceived -= this.OnProxyError;
            App.ChatManager.ProxyErrorReceived += this.OnProxyError;
            // OnlineChecker is async void, so it returns at its first await and the message load
            // runs while the poll waits.
            Task.Run(async () =>
            {
                this.OnlineChecker();
                await UpdateChatMessages();
            });
        }

        public override void OnDisappearing()
        {
            // The poll loop notices this only after its current 20 s delay ends, and then it
            // breaks out.
            this.timerEnabled = false;
            App.ChatManager.UnregisterForProfileMessages(this);
            App.ChatManager.RetrySendMessageRequested -= this.OnRetryMessageSend;
            App.ChatManager.ProxyErrorReceived -= this.OnProxyError;

            if (this.closeChatView != null)
            {
                this.closeChatView.Execute(this.ChatProfile);
            }

            base.OnDisappearing();
        }

        /// <summary>
        /// Fetches up to MaximumEntities messages, marks the profile's chats read, and adopts the
        /// returned profile. It then replaces Chats on the main thread. The outer catch covers the
        /// service calls, and the inner catch covers the main-thread delegate, which runs
        /// separately. chatProfile must be set before this runs.
        /// </summary>
        private async Task UpdateChatMessages()
        {
            try
            {
                Logger.Current.Info("Updating chat messages");
                this.IsBusy = true;
                var response = await this.chatService.GetChatsForProfile(this.chatProfile.Id, MaximumEntities);
                var chatProfileRead = await this.chatService.SetProfileAllChatsRead(this.chatProfile.Id);
                if (chatProfileRead.Succeeded)
                {
                    this.ChatProfile = chatProfileRead.Entity;
                }

                this.IsBusy = false;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await this.DisplayServiceResponse(response);

                        if (response.Succeeded)
                        {
                            // Replaces the whole collection rather than merging it, so the view
                            // rebinds to the server's list.
                            this.Chats = new ObservableCollection<Model.Chat>(response.Entities);
                            if (this.ScrollToBottomCommand != null)
                            {
                                // Android Fix: Make sure chats are updated before scrolling down
                                await Task.Delay(5);
                                this.ScrollToBottomCommand.Execute(null);
                            }
                        }
                        else
                        {
                            Logger.Current.Warning("Getting chats from service failed: {0}", response.ErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Current.Error("Failed to update chatmessages in viewmodel", ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Failed to update chatmessages in viewmodel", ex);
            }
        }

        private async void OnlineChecker()
        {
            // Set before the running check so that if the page reappears while an old loop is
            // still delaying, that loop keeps going and no second one starts.
            this.timerEnabled = true;

            try
            {
                if (onlineTimerRunning)
                {
                    return;
                }

                while (this.timerEnabled)
                {
                    this.onlineTimerRunning = true;
                    await Task.Delay(OnlineTimeCheckInterval);
                    if (!this.timerEnabled)
                    {
                        break;
                    }

                    if (this.ChatProfile == null)
                    {
                        // With no profile assigned yet, the loop skips this round and waits for
                        // the next interval.
                        continue;
                    }

                    // This inner catch keeps the loop alive after one failed status request.
                    try
                    {
                        var profileResponse = await this.chatService.IsProfileOnline(this.ChatProfile.Id);
                        this.ChatProfile.IsLoggedIn = profileResponse.Online;
                        this.ChatProfile.LastLoggedInDateTime = profileResponse.LastLoggedInDateTime.ConvertToUtcIfLocal();
                        // The status text is derived, so its change has to be announced after
                        // updating the profile fields it reads.
                        this.NotifyPropertyChanged("ProfileStatusTextEnum");
                    }
                    catch (Exception requestException)
                    {
                        Logger.Current.Error("OnlineChecker timer error", requestException);
                    }
                }

                // Clearing the flag lets a later OnAppearing start a new loop.
                this.onlineTimerRunning = false;
            }
            catch (Exception exception)
            {
                Logger.Current.Error("OnlineChecker timer error", exception);
            }
        }
        
        private async Task SendChatMessage(string message)
        {
            // Null or empty text is ignored, which also covers a retry that found no pending
            // message.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            this.ChatError = false;
            this.NotifyPropertyChanged("ChatError");

            try
            {
                // Guid.Empty marks this as a local placeholder until the server confirmation
                // replaces it.
                Model.Chat chat = new Model.Chat
                {
                    Id = Guid.Empty,
                    DateTime = DateTime.UtcNow,
                    Message = message
                };

                Device.BeginInvokeOnMainThread(() =>
                {
                    if (this.Chats == null)
                    {
                        this.Chats = new ObservableCollection<Model.Chat>();
                    }

                    this.Chats.Add(chat);
                    this.ChatMessage = string.Empty;
                    if (this.ScrollToBottomCommand != null)
                    {
                        this.ScrollToBottomCommand.Execute(null);
                    }
                });

                // The result arrives later through OnMessageSentToServer, which the ChatProfile
                // setter registered.
                await App.ChatManager.Send(this.ChatProfile.Id, chat.Message);
                Logger.Current.Debug("Chat message sent '{0}'", chat.Message);
            }
            catch (Exception exception)
            {
                Logger.Current.Error("Error while sending chat", exception);
            }
        }
        
        /// <summary>
        /// On success it updates the profile's last-message summary and swaps placeholders for the
        /// server's entity. On failure it drops the placeholders, puts the last unsent text back
        /// into the input box, and raises ChatError.
        /// </summary>
        private void OnMessageSentToServer(EntityResponse<Model.Chat> entityResponse)
        {
            if (entityResponse.Succeeded)
            {
                this.ChatProfile.LastMessage = entityResponse.Entity.Message;
                this.ChatProfile.LastMessageReceived = false;
                this.ChatProfile.LastInteraction = entityResponse.Entity.DateTime;

                Device.BeginInvokeOnMainThread(() =>
                {
                    // Every placeholder is removed, not only the one matching this confirmation.
                    // With two pending messages, the first confirmation removes both and adds one
                    // entity.
                    var loadingChats = Chats.Where(p => p.Id.Equals(Guid.Empty)).ToList();
                    foreach (var loadingChat in loadingChats)
                    {
                        this.Chats.Remove(loadingChat);
                    }

                    this.Chats.Add(entityResponse.Entity);

                    if (this.ScrollToBottomCommand != null)
                    {
                        this.ScrollToBottomCommand.Execute(null);
                    }
                });
            }
            else
            {
                var message = this.RemoveDirtyItemsAndGetLastDirtyMessage();

                // The unsent text is restored only when the box is empty, so text the user has
                // typed since then is not overwritten.
                if (string.IsNullOrWhiteSpace(this.ChatMessage))
                {
                    this.ChatMessage = message;
                }

                this.ChatError = true;
                this.NotifyPropertyChanged("ChatError");
            }
        }

        /// <summary>
        /// A received message implies the sender is active, so the online fields are set without
        /// waiting for the next poll.
        /// </summary>
        private void OnMessageReceived(Model.Chat chat)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.ChatProfile.IsLoggedIn = true;
                this.ChatProfile.LastLoggedInDateTime = DateTime.UtcNow;

                this.Chats.Add(chat);
                if (this.ScrollToBottomCommand != null)
                {
                    this.ScrollToBottomCommand.Execute(null);
                }
            });
        }

        /// <summary>
        /// Only the most recent unsent message is resent; earlier placeholders are removed and
        /// their text is dropped.
        /// </summary>
        private void OnRetryMessageSend()
        {
            var message = this.RemoveDirtyItemsAndGetLastDirtyMessage();
            this.SendChatMessage(message);
        }

        /// <summary>
        /// Removes every placeholder and returns the text of the last one, or an empty string if
        /// there is none. For placeholders "hi" and "there", both are removed and "there" is
        /// returned.
        /// </summary>
        private string RemoveDirtyItemsAndGetLastDirtyMessage()
        {
            // If the send message fails, remove the local message
            var localEntitiesToRemove = Chats.Where(p => p.Id.Equals(Guid.Empty)).ToList();
            var lastEntityDirty = localEntitiesToRemove.LastOrDefault();
            foreach (var localEntityToRemove in localEntitiesToRemove)
            {
                this.Chats.Remove(localEntityToRemove);
            }

            return lastEntityDirty != null ? lastEntityDirty.Message : string.Empty;
        }

        /// <summary>
        /// Drops pending placeholders without restoring their text, then shows the server's
        /// message. Task.Run lets the event handler return without waiting for the alert.
        /// </summary>
        private void OnProxyError(string errorMessage)
        {
            var localEntitiesToRemove = Chats.Where(p => p.Id.Equals(Guid.Empty)).ToList();
            foreach (var localEntityToRemove in localEntitiesToRemove)
            {
                this.Chats.Remove(localEntityToRemove);
            }

            Task.Run(async () =>
            {
                await DisplayAlert(
                    AppResources.ChatErrorTitle,
                    errorMessage,
                    AppResources.OkButton);
            });
        }

        /// <summary>
        /// Callback for PushModalAsync that gives the new profile view the same ChatProfile
        /// instance this chat uses.
        /// </summary>
        private void OnProfileViewNavigation(Dating.ProfileViewModel model, Page page)
        {
            model.Profile = this.ChatProfile;
        }
    }
}
