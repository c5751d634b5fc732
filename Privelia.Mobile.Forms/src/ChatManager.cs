/*
 * Keeps one SignalR hub proxy bound to the current sender profile and moves chat traffic between
 * it, local storage and UI listeners. Start and EnsureConnectedWithCorrectProfileId reset or reuse
 * the connection through GetProxy. GetProxy registers the connection for the profile and
 * subscribes four hub callbacks, whose subscription handles it shares with Stop and
 * DisposeDelegates. Outgoing text goes through Send, and the server's "messageSend"
 * acknowledgement and "receiveMessage" calls are stored through the chat service and dispatched to
 * listeners registered per conversation profile. An incoming chat that matches no listener is
 * counted as unread and broadcast through MessagingCenter instead, while network reachability
 * changes toggle SendingEnabled.
 */
namespace Privelia.Mobile.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Mobile.Extensions;
    using Microsoft.AspNet.SignalR.Client;
    using Mobile.Services.Contracts;
    using Model;
    using Service.Domain.Messages;
    using Service.Domain.Model;
    using Xamarin.Forms;
    using XLabs.Ioc;
    using XLabs.Platform.Device;
    using XLabs.Platform.Services;

    /// <summary>
    /// Manager class that should be instantiated once during the entire app lifetime. Service contains all methods to interact with service layer.
    /// </summary>
    public class ChatManager
    {
        /// <summary>
        /// MessagingCenter message key; its payload is the chat profile entity returned by the chat
        /// service.
        /// </summary>
        public static readonly string ChatNotificationMessage = "ChatNotificationMessage";

        private readonly IChatService chatService;
        private readonly ILocalSoundService localSoundService;

        /// <summary>
        /// Keyed by listener object, so each listener holds at most one registration; the Guid is
        /// the conversation partner's profile id and is matched against the sender of incoming
        /// chats.
        /// </summary>
        private readonly Dictionary<object, Tuple<Guid, Action<Chat>>> messageReceivedHandlers = new Dictionary<object, Tuple<Guid, Action<Chat>>>();
        /// <summary>
        /// Uses the same keys as messageReceivedHandlers; the Guid is matched against the receiver
        /// of acknowledged outgoing chats, while failed sends go to every entry.
        /// </summary>
        private readonly Dictionary<object, Tuple<Guid, Action<EntityResponse<Chat>>>> messageSentToServerHandlers = new Dictionary<object, Tuple<Guid, Action<EntityResponse<Chat>>>>();

        /// <summary>
        /// Handles returned by IHubProxy.On; null means not subscribed, which is how GetProxy
        /// decides what to subscribe again.
        /// </summary>
        private IDisposable delegateMessageSent;
        private IDisposable delegateReceivedMessage;
        private IDisposable delegateRetrySendMessage;
        private IDisposable delegateErrorMessage;

        /// <summary>
        /// Set by Start and used for registerConnectionToProfile and as the sender of each outgoing
        /// message.
        /// </summary>
        private Guid senderProfileId;
        /// <summary>
        /// Alternates the incoming sound: an even count plays PopLow and an odd count PopHigh, so
        /// counts 0, 1, 2 give PopLow, PopHigh, PopLow.
        /// </summary>
        private int messageCount;

        private IHubProxy chatProxy;

        public ChatManager(IChatService chatService, ILocalSoundService localSoundService)
        {
            this.chatService = chatService;
            this.localSoundService = localSoundService;

            // The reachability handler stays attached for the lifetime of this instance; the
            // initial value is computed below.
            var network = Resolver.Resolve<IDevice>().Network;
            network.ReachabilityChanged += status =>
            {
                this.SendingEnabled = status != NetworkStatus.NotReachable;

                if (this.SendingEnabledChanged != null)
                {
                    this.SendingEnabledChanged(this.SendingEnabled);
                }
            };

            // Any status other than NotReachable enables sending.
            this.SendingEnabled = network.InternetConnectionStatus() != NetworkStatus.NotReachable;
        }

        public event Action<string> ProxyErrorReceived;

        public event Action RetrySendMessageRequested;

        public event Action<bool> SendingEnabledChanged;

        public bool SendingEnabled { get; private set; }

        public Task Start(Guid myProfileId)
        {
            // The id must be set before GetProxy runs, because GetProxy registers the hub
            // connection under it.
            this.senderProfileId = myProfileId;

            // Ensure everything is stopped.
            this.Stop();

            return this.GetProxy();
        }

        public void Stop()
        {
            // After this call chatProxy is null, so the next GetProxy treats whatever proxy the
            // service returns as new, registers the profile and resubscribes.
            this.DisposeDelegates();
            this.chatService.DisconnectFromHub();
            this.chatProxy = null;
        }

        public Task EnsureConnectedWithCorrectProfileId(Guid profileId)
        {
            // Restarts when the profile id changed, or when no proxy is held for a non-empty id;
            // with the same id, no proxy and Guid.Empty it skips Start and calls GetProxy
            // directly.
            if (this.senderProfileId != profileId || (this.chatProxy == null && profileId != Guid.Empty))
            {
                return this.Start(profileId);
            }

            return this.GetProxy();
        }

        public async Task Send(Guid profileId, string message)
        {
            // A null or empty message returns without contacting the hub.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            // Failures in getting the proxy or invoking are logged and swallowed, so the task
            // completes normally; the server's verdict arrives later through the "messageSend"
            // callback.
            try
            {
                var proxy = await this.GetProxy();
                await proxy.Invoke("sendMessage", this.senderProfileId, profileId, message);
                Logger.Current.Debug("Chat message sent '{0}'", message);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("Error while sending chat", ex);
            }
        }

        public void RegisterForProfileMessages(
            object listener,
            Guid profileId,
            Action<Chat> receiveMessageHandler,
            Action<EntityResponse<Chat>> messageSentToServerHandler)
        {
            // Registering the same listener again replaces both handlers and the profile id rather
            // than adding a second entry.
            if (messageReceivedHandlers.ContainsKey(listener))
            {
                messageReceivedHandlers[listener] = new Tuple<Guid, Action<Chat>>(profileId, receiveMessageHandler);
            }
            else
            {
                messageReceivedHandlers.Add(listener, new Tuple<Guid, Action<Chat>>(profileId, receiveMessageHandler));
            }

            if (messageSentToServerHandlers.ContainsKey(listener))
            {
                messageSentToServerHandlers[listener] = new Tuple<Guid, Action<EntityResponse<Chat>>>(profileId, messageSentToServerHandler);
            }
            else
            {
                messageSentToServerHandlers.Add(listener, new Tuple<Guid, Action<EntityResponse<Chat>>>(profileId, messageSentToServerHandler));
            }
        }

        public void UnregisterForProfileMessages(object listener)
        {
            // An unknown listener is a no-op.
            if (messageReceivedHandlers.ContainsKey(listener))
            {
                messageReceivedHandlers.Remove(listener);
            }

            if (messageSentToServerHandlers.ContainsKey(listener))
            {
                messageSentToServerHandlers.Remove(listener);
            }
        }

        public void ReceiveMessageFromPush(Guid profileId)
        {
            // Sound, unread count and "BatchMessageChanged" happen on the calling thread; only the
            // profile fetch runs on the thread pool.
            this.localSoundService.PlayLocalSound(this.messageCount++ % 2 == 0 ? LocalSound.PopLow : LocalSound.PopHigh);
            App.CurrentApp.ProfileStatus.UnreadChatMessages++;
            MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");

            Task.Run(async () =>
            {
                var result = await this.chatService.GetChatProfile(profileId);
                if (result.Succeeded)
                {
                    Logger.Current.Info("Handling chat notification from finishedlaunching.");
                    MessagingCenter.Send(App.CurrentApp, ChatNotificationMessage, result.Entity);
                }
                else
                {
                    Logger.Current.Error(
                        "Received chat from push, but getting chatprofile from service failed; reason: {0}.",
                        result.ErrorMessage);
                }
            });
        }

        private async Task<IHubProxy> GetProxy()
        {
            // The service is asked for its proxy on every call, so a reconnect that yields a
            // different proxy is noticed here.
            var proxy = await this.chatService.GetChatProxy();

            if (this.chatProxy == null || proxy != this.chatProxy)
            {
                // The new proxy is cached even when null, leaving chatProxy null so a later call
                // tries again.
                this.chatProxy = proxy;
                if (this.chatProxy == null)
                {
                    Logger.Current.Warning("Received chatproxy is null");
                    return null;
                }

                await this.chatProxy.Invoke("registerConnectionToProfile", this.senderProfileId);
                // Old handles are disposed after registration, so the null checks below subscribe
                // all four callbacks on the new proxy.
                this.DisposeDelegates();
            }

            // Each subscription is created only when its handle is null, so repeated calls on an
            // unchanged proxy add no duplicate callbacks.
            if (this.delegateMessageSent == null)
            {
                this.delegateMessageSent = this.chatProxy.On<EntityResponse<ChatMessageDto>>("messageSend", this.OnMessageSentToServer);
            }

            if (this.delegateReceivedMessage == null)
            {
                this.delegateReceivedMessage = this.chatProxy.On<ChatMessageDto>("receiveMessage", this.OnMessageReceived);
            }

            if (this.delegateErrorMessage == null)
            {
                this.delegateErrorMessage = this.chatProxy.On<string>("errorMessage", this.OnProxyError);
            }

            if (this.delegateRetrySendMessage == null)
            {
                this.delegateRetrySendMessage = this.chatProxy.On("retryMessageSend", this.OnRetryMessageSend);
            }

            return this.chatProxy;
        }

        private void OnMessageSentToServer(EntityResponse<ChatMessageDto> entityResponse)
        {
            // On success the chat is stored as sent (Received false) and only listeners whose
            // profile id equals the chat's receiver are told; on failure every sent-to-server
            // listener gets the error response regardless of profile.
            if (entityResponse.Succeeded)
            {
                this.localSoundService.PlayLocalSound(LocalSound.Success);

                // Check if there are any local handlers who are listening AND are interested in this profileID; that makes sense since they are in the conversation. We don't need to update the entire ChatProfile here.
                Task.Run(async () =>
                {
                    var chat = this.GetChatMessage(entityResponse.Entity);
                    // The stored copy is marked as an outgoing message.
                    chat.Received = false;

                    await this.chatService.AddChat(chat);

                    foreach (var handler in this.messageSentToServerHandlers.Where(p => p.Value.Item1 == chat.ReceiverProfileId))
                    {
                        handler.Value.Item2(new EntityResponse<Chat>(chat));
                    }
                });
            }
            else
            {
                Logger.Current.Warning(
                    "Error sending chat message to server. Message: {0}",
                    entityResponse.ErrorMessage);

                var errorMessage = new EntityResponse<Chat>(entityResponse.ErrorMessage);

                foreach (var handler in this.messageSentToServerHandlers.Values)
                {
                    handler.Item2(errorMessage);
                }
            }
        }
        
        private void OnMessageReceived(ChatMessageDto chatMessageDto)
        {
            // Shares messageCount with ReceiveMessageFromPush, so pushed and live messages
            // alternate sounds together.
            this.localSoundService.PlayLocalSound(this.messageCount++ % 2 == 0 ? LocalSound.PopLow : LocalSound.PopHigh);

            Task.Run(async () =>
            {
                var chat = this.GetChatMessage(chatMessageDto);
                chat.Received = true;

                await this.chatService.AddChat(chat);

                // Listeners are matched on the sender, because an incoming chat comes from the
                // partner of an open conversation.
                var handlers = this.messageReceivedHandlers
                        .Where(p => p.Value.Item1 == chat.SenderProfileId)
                        .Select(p => p.Value.Item2)
                        .ToList();

                // With a matching listener the profile is updated with the flag true and the
                // listeners are called; otherwise the unread counter grows, the profile is updated
                // with false and, on success, broadcast as a notification.
                if (handlers.Any())
                {
                    var result = await this.chatService.UpdateProfileWithLatestReceivedChat(chat, true);
                    foreach (var handler in handlers)
                    {
                        handler(chat);
                    }
                }
                else
                {
                    // Increment unread counter
                    App.CurrentApp.ProfileStatus.UnreadChatMessages++;
                    MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");

                    var batchResult = await this.chatService.UpdateProfileWithLatestReceivedChat(chat, false);
                    if (batchResult.Succeeded)
                    {
                        MessagingCenter.Send(App.CurrentApp, ChatNotificationMessage, batchResult.Entity);
                    }
                }
            });
        }

        private void OnRetryMessageSend()
        {
            // Without subscribers the hub's retry request is dropped.
            if (this.RetrySendMessageRequested != null)
            {
                this.RetrySendMessageRequested();
            }
        }

        private void OnProxyError(string errorMessage)
        {
            // Without subscribers the hub's error text is dropped.
            if (this.ProxyErrorReceived != null)
            {
                this.ProxyErrorReceived(errorMessage);
            }
        }

        private Chat GetChatMessage(ChatMessageDto chatMessage)
        {
            // The sent time goes through DateTimeHelper.ConvertToUtcIfLocal; Received is left for
            // the caller to set.
            return new Chat
            {
                Id = chatMessage.Id,
                DateTime = DateTimeHelper.ConvertToUtcIfLocal(chatMessage.Sent),
                Message = chatMessage.Message,
                SenderProfileId = chatMessage.SenderProfileId,
                ReceiverProfileId = chatMessage.ReceiverProfileId,
                IsDirty = false
            };
        }

        private void DisposeDelegates()
        {
            // Each handle is nulled after disposing, so a second call does nothing and GetProxy
            // sees it as unsubscribed.
            if (this.delegateMessageSent != null)
            {
                this.delegateMessageSent.Dispose();
                this.delegateMessageSent = null;
            }

            if (this.delegateReceivedMessage != null)
            {
                this.delegateReceivedMessage.Dispose();
                this.delegateReceivedMessage = null;
            }

            if (this.delegateRetrySendMessage != null)
            {
                this.delegateRetrySendMessage.Dispose();
                this.delegateRetrySendMessage = null;
            }

            if (this.delegateErrorMessage != null)
            {
                this.delegateErrorMessage.Dispose();
                this.delegateErrorMessage = null;
            }
        }
    }
}
