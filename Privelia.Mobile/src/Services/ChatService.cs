/*
 * Keeps a local store of chat profiles and chat messages in step with the server, and reports most
 * failures as response objects that carry an error message instead of throwing. Profile reads go
 * through GetNewChatProfiles, which fetches the server list, deletes local profiles the server no
 * longer lists, inserts new ones marked unread, and refreshes existing ones through
 * UpdateProfileFromServer. Chat messages are fetched from the last local chat onward. Missing
 * messages are inserted inside one repository transaction, which also rewrites the owning
 * profile's summary fields. The errorMessage field is shared state that passes a server error from
 * GetNewChatProfiles back to GetAvailableChatProfiles.
 */
namespace Privelia.Mobile.Services
{
    using Connectors.Contracts;
    using Contracts;
    using Extensions;
    using GlobalResources;
    using Model;
    using Repository.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Service for managing chat profiles and chats.
    /// </summary>
    [Preserve]
    public class ChatService : IChatService
    {
        private readonly IChatConnector chatConnector;
        private readonly IChatRepository chatRepository;
        /// <summary>
        /// Set only when the server answers GetAvailableChatProfiles unsuccessfully, and cleared
        /// only when GetAvailableChatProfiles gets a list. It is instance state, so overlapping
        /// calls on one instance share the same value.
        /// </summary>
        private string errorMessage;

        /// <summary>Initializes a new instance of the <see cref="ChatService"/>
        /// class.</summary>
        /// <param name="chatConnector">API connector for chat profiles and
        /// chats.</param>
        /// <param name="chatRepository">Chat repository.</param>
        public ChatService(
            IChatConnector chatConnector, IChatRepository chatRepository)
        {
            this.chatConnector = chatConnector;
            this.chatRepository = chatRepository;
        }

        /// <summary>Get profiles who have chatted with the user.</summary>
        /// <returns>An async result that can provide ordered chat profiles.
        /// </returns>
        public async Task<EntitiesResponse<ChatProfile>>
            GetAvailableChatProfiles()
        {
            try
            {
                // A null result means either the server reported failure, in which case
                // errorMessage now holds its text, or GetNewChatProfiles caught an exception
                // itself, in which case errorMessage keeps whatever value it had before.
                var availableChatProfiles = await this.GetNewChatProfiles();

                if (availableChatProfiles != null)
                {
                    this.errorMessage = string.Empty;
                }

                // On null, the stored server message is used if there is one, otherwise the
                // generic text. After an internally caught exception, a message left over from an
                // earlier failed call can be reported instead.
                return availableChatProfiles != null
                    ? new EntitiesResponse<ChatProfile>(availableChatProfiles)
                    : new EntitiesResponse<ChatProfile>(string.IsNullOrEmpty(this.errorMessage) ? ErrorMessages.Something_went_wrong : this.errorMessage);
            }
            catch (Exception e)
            {
                Logger.Current.Error("GetAvailableChatProfiles", e);
                return new EntitiesResponse<ChatProfile>(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Synchronizes the local chat profiles with the server.</summary>
        /// <returns>An async result that can provide the service response.
        /// </returns>
        public async Task<ServiceResponse>
            SynchronizeAvailableChatProfiles()
        {
            try
            {
                // The returned list is ignored. GetNewChatProfiles catches its own errors and
                // returns null, so a failed fetch still produces a successful ServiceResponse
                // here.
                await this.GetNewChatProfiles();

                return new ServiceResponse();
            }
            catch (Exception e)
            {
                Logger.Current.Error("SynchronizeAvailableChatProfiles", e);
                return new ServiceResponse(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Adds a chat.</summary>
        /// <param name="chat">Chat.</param>
        /// <returns>An async result that can provide service response.
        /// </returns>
        public async Task<ServiceResponse> AddChat(Chat chat)
        {
            try
            {
                // The chat is written to the local repository only; the connector is not called.
                await this.chatRepository.AddChat(chat);

                return new ServiceResponse();
            }
            catch (Exception e)
            {
                Logger.Current.Error("AddChat went wrong", e);
                return new ServiceResponse(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Gets a profile from the database. If it is not there, the
        /// chat list is synchronized first; otherwise it is refreshed from the
        /// server to make sure it is up to date.</summary>
        /// <param name="profileId">Profile Id.</param>
        /// <returns>An async result that provides either a <see cref="ChatProfile"/> object
        /// if found, otherwise null.</returns>
        public async Task<EntityResponse<ChatProfile>> GetChatProfile(
            Guid profileId)
        {
            try
            {
                // The local copy is tried first, so a server round trip for the whole list happens
                // only for unknown profiles.
                var localEntity =
                    await this.chatRepository.FindFirstEntityBy(
                        x => x.Id == profileId);

                if (localEntity == null)
                {
                    // GetNewChatProfiles returns null on failure, and FirstOrDefault on null then
                    // throws, which the catch below turns into the generic error. If the server
                    // list lacks the id, localEntity stays null and a response wrapping null is
                    // returned.
                    var chatProfiles = await this.GetNewChatProfiles();
                    localEntity =
                        chatProfiles.FirstOrDefault(
                            x => x.Id == profileId);
                }
                else
                {
                    // A known profile is refreshed with a single-profile request. If that request
                    // fails, the unchanged local copy is still returned as a success.
                    var response = await this.chatConnector.GetChatProfile(
                        profileId);
                    if (response.Succeeded)
                    {
                        await this.UpdateProfileFromServer(response.Entity, localEntity);
                    }
                }

                return new EntityResponse<ChatProfile>(localEntity);
            }
            catch (Exception e)
            {
                Logger.Current.Error("GetChatProfile", e);
                return new EntityResponse<ChatProfile>(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Update profile with latest received chat.</summary>
        /// <param name="chat">Chat.</param>
        /// <param name="alreadyRead">if set to <c>true</c> [already read].</param>
        /// <returns>An async result that provides either a <see cref="ChatProfile"/> object.
        /// </returns>
        public async Task<EntityResponse<ChatProfile>> UpdateProfileWithLatestReceivedChat(
            Chat chat, bool alreadyRead)
        {
            try
            {
                // The chat's sender is treated as the profile to update.
                var localEntity =
                    await this.chatRepository.FindFirstEntityBy(
                        x => x.Id == chat.SenderProfileId);
                if (localEntity == null)
                {
                    // Entity is null when the profile cannot be found or the sync failed. The
                    // property writes below would then throw, and the catch would report the
                    // generic error.
                    localEntity = (await this.GetChatProfile(chat.SenderProfileId)).Entity;
                }

                // Computed before LastInteraction is overwritten below, because it compares
                // against the old value. Example: with LastInteraction 10:00, a chat at 10:05 and
                // alreadyRead false, this gives true. The same chat with alreadyRead true, or a
                // chat at 09:55, gives false and clears any earlier unread flag.
                localEntity.UnreadMessages =
                    chat.DateTime > localEntity.LastInteraction && !alreadyRead;

                // A received chat counts as the sender being logged in, and the login time is
                // stamped with the device clock in UTC.
                localEntity.IsLoggedIn = true;
                localEntity.LastLoggedInDateTime = DateTime.UtcNow;
                localEntity.LastInteraction = chat.DateTime;
                localEntity.LastMessage = chat.Message;
                localEntity.LastMessageReceived = true;

                await this.chatRepository.UpdateEntity(localEntity);

                return new EntityResponse<ChatProfile>(localEntity);
            }
            catch (Exception e)
            {
                Logger.Current.Error(
                    "UpdateProfileWithLatestReceivedChat", e);
                return new EntityResponse<ChatProfile>(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Gets the chat or connection list from the API server,
        /// inserts it into the local database, and returns an up to date,
        /// ordered list.</summary>
        /// <param name="profileId">Profile Id.</param>
        /// <param name="maximumEntities">Maximum entities.</param>
        /// <returns>An async result that provider either an ordered chat list, or null
        /// if unsuccessful</returns>
        public async Task<EntitiesResponse<Chat>> GetChatsForProfile(
            Guid profileId, int? maximumEntities = 100)
        {
            try
            {
                // The newest local chat serves as the resume point for the server request. With no
                // local chats, LastChatId is sent as null.
                var chat =
                    await this.chatRepository.GetLastChatOfProfile(
                        profileId);

                // Get the chat list from the server, starting with the
                // last local chat.
                var serverChatMessages =
                    await this.chatConnector.GetChatMessagesForProfile(
                        new GetChatMessagesRequest
                        {
                            ChatProfileId = profileId,
                            LastChatId = chat == null ? (Guid?)null : chat.Id
                        });

                // Get the local chat list
                var availableChatMessages =
                    await this.chatRepository.GetChatsForProfile(profileId);

                // The local list loaded above is extended inside the transaction with each missing
                // message, so it becomes the merged list returned below.
                if (serverChatMessages.Succeeded)
                {
                    // Determine the chats that are missing, and insert them
                    Action<ITransactionRepository<ChatProfile>> transaction =
                                (ITransactionRepository<ChatProfile> repository) =>
                                {
                                    // Server messages are matched to local ones by Id only. Each
                                    // server message is compared against every local one, so this
                                    // step is quadratic in the list sizes.
                                    var missingChatMessages =
                                        serverChatMessages.Entities
                                                          .Where(
                                                              p =>
                                                                  availableChatMessages
                                                                      .All(
                                                                          q =>
                                                                              p.Id !=
                                                                                  q.Id))
                                                          .ToList();

                                    foreach (var p in
                                        missingChatMessages)
                                    {
                                        var chatMessage =
                                            this.GetChatMessage(p);

                                        // A message counts as received when the viewed profile
                                        // sent it. Messages sent by the user to that profile get
                                        // false.
                                        chatMessage.Received =
                                            p.SenderProfileId
                                                .Equals(
                                                    profileId);

                                        // A failed insert is only logged as a warning. The message
                                        // is still added to the merged list and still takes part
                                        // in the profile update below.
                                        try
                                        {
                                            repository.AddOtherEntity(
                                                chatMessage);
                                        }
                                        catch (Exception e)
                                        {
                                            Logger.Current
                                                  .Warning(
                                                      "GetChatsForProfile could not insert chat {0} into repository. Probably already exists. Error: {1}",
                                                      chatMessage.Id,
                                                      e.Message);
                                        }

                                        // Merge with the available list
                                        availableChatMessages.Add(
                                            chatMessage);
                                    }

                                    // The profile summary is rewritten only when something new
                                    // arrived. The latest message is taken from the merged list,
                                    // so an older server message cannot replace a newer local one
                                    // as LastMessage.
                                    if (
                                        missingChatMessages.Any())
                                    {
                                        // Update the chat profile
                                        var profile =
                                            repository.FindEntity(
                                                profileId);
                                        var latest =
                                            availableChatMessages
                                                .OrderByDescending(
                                                    x =>
                                                        x.DateTime)
                                                .First();
                                        // Unread follows the direction of the latest message. If
                                        // the user sent the last message, the unread flag is
                                        // cleared.
                                        profile.UnreadMessages =
                                            latest.Received;
                                        profile.LastMessage =
                                            latest.Message;
                                        profile.LastMessageReceived =
                                            latest.Received;
                                        profile.LastInteraction =
                                            latest.DateTime;

                                        repository.UpdateEntity(
                                            profile);
                                    }
                                };

                    // The inserts and the profile update run as one repository transaction. The
                    // lambda adds to availableChatMessages, so the trimming and ordering below
                    // must come after this await.
                    await
                        this.chatRepository.RunInTransaction(
                            transaction);

                    // Keeps only the newest messages, still in ascending time order. Example: 130
                    // merged messages with a maximum of 100 are sorted oldest first, and the first
                    // 30 are skipped. A null maximum returns everything.
                    if (maximumEntities != null &&
                        availableChatMessages.Count >
                        maximumEntities.Value)
                    {
                        return
                            new
                                EntitiesResponse<Chat>(
                                availableChatMessages
                                    .OrderBy(x => x.DateTime)
                                    .Skip(
                                        availableChatMessages.Count -
                                        maximumEntities.Value));
                    }

                    return
                        new
                            EntitiesResponse<Chat>(
                            availableChatMessages
                                .OrderBy(x => x.DateTime));
                }
                // When the server call fails, only its error is returned, even though local chats
                // were already loaded.
                return
                    new
                    EntitiesResponse<Chat>(
                        serverChatMessages.ErrorMessage);
            }
            catch (Exception e)
            {
                Logger.Current.Error(
                    "GetChatsForProfile went wrong", e);
                return new EntitiesResponse<Chat>(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Returns true if a profile is online, otherwise false.</summary>
        /// <param name="profileId">Profile Id.</param>
        /// <returns>An async result that can provide the service response regarding this chat
        /// profile.</returns>
        public Task<IsProfileOnlineResponse> IsProfileOnline(
            Guid profileId)
        {
            // Unlike the other members, there is no try/catch here, so connector exceptions reach
            // the caller.
            return this.chatConnector.GetIsOnline(profileId);
        }

        /// <summary>Turns off any pending notifications on this user's chat list.</summary>
        /// <param name="id">Profile Id.</param>
        /// <returns>An async result that provides the chat profile for verification.</returns>
        public async Task<EntityResponse<ChatProfile>>
            SetProfileAllChatsRead(Guid id)
        {
            try
            {
                // An unknown id makes localEntity null. The next line then throws, and the catch
                // reports the generic error.
                var localEntity = await this.chatRepository.FindEntity(id);
                localEntity.UnreadMessages = false;
                await this.chatRepository.UpdateEntity(localEntity);

                return new EntityResponse<ChatProfile>(localEntity);
            }
            catch (Exception e)
            {
                Logger.Current.Error(
                    "SetProfileAllChatsRead went wrong", e);
                return new EntityResponse<ChatProfile>(
                    ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>Creates and connects all hubs</summary>
        /// <returns>An async result.</returns>
        public async Task EnsureHubsConnected()
        {
            try
            {
                // Failures are logged and swallowed, so completing this task does not show that
                // the hubs are connected.
                await this.chatConnector.EnsureHubsConnected();
            }
            catch (Exception e)
            {
                Logger.Current.Error("EnsureHubsConnected went wrong", e);
            }
        }

        /// <summary>Disconnects from the hub.</summary>
        public void DisconnectFromHub()
        {
            try
            {
                this.chatConnector.DisconnectFromHub();
            }
            catch (Exception e)
            {
                Logger.Current.Error("DisconnectFromHub went wrong", e);
            }
        }

        /// <summary>Returns the chat hub proxy that can be used to talk to the back end.</summary>
        /// <returns>An async result that provides the chat hub proxy.</returns>
        public async Task<Microsoft.AspNet.SignalR.Client.IHubProxy>
            GetChatProxy()
        {
            try
            {
                // Callers must handle a null proxy, which is returned when the connector throws.
                var proxy = await this.chatConnector.GetChatProxy();
                return proxy;
            }
            catch (Exception e)
            {
                Logger.Current.Error("GetChatProxy went wrong", e);
                return null;
            }
        }

        /// <summary>Gets new chat profiles from the server. Inserts them into the
        /// database.</summary>
        /// <returns>An async result that provides an up to date, ordered list of chat
        /// profiles (entity type: <see cref="ChatProfile"/>).</returns>
        private async Task<List<ChatProfile>> GetNewChatProfiles()
        {
            try
            {
                // Both lists are loaded before the success check. The local list is the working
                // set that gets edited and returned.
                var response =
                    await
                        this.chatConnector
                            .GetAvailableChatProfiles();
                var chatProfiles =
                    await this.chatRepository.GetChatProfiles();

                if (response.Succeeded)
                {
                    // We remove any chat profiles that are in our list but not
                    // on the server
                    var removedChatProfiles =
                        chatProfiles.Where(
                            p =>
                                response
                                    .Entities
                                    .All(q => q.Id != p.Id))
                                    .ToList();

                    foreach (var chatProfile in removedChatProfiles)
                    {
                        await
                            this.chatRepository.DeleteEntity(
                                chatProfile);
                        chatProfiles.Remove(chatProfile);
                    }

                    // Each server profile either becomes a new local entry or is merged into the
                    // matching one by Id.
                    foreach (var chatProfileDto in
                        response.Entities)
                    {
                        var localEntity =
                            chatProfiles.FirstOrDefault(
                                p =>
                                    p.Id ==
                                        chatProfileDto.Id);

                        if (localEntity == null)
                        {
                            // Insert the new profile
                            var chatProfile =
                                this.GetChatProfile(
                                    chatProfileDto);
                            // New profiles start as unread no matter who sent the last message,
                            // unlike UpdateProfileFromServer, which checks LastMessageReceived.
                            chatProfile.UnreadMessages = true;
                            await
                                this.chatRepository.AddEntity(
                                    chatProfile);
                            chatProfiles.Add(chatProfile);
                        }
                        else
                        {
                            await
                                this
                                    .UpdateProfileFromServer(
                                        chatProfileDto,
                                        localEntity);
                        }
                    }
                }
                else
                {
                    // Returning null instead of an empty list lets callers tell a server failure
                    // apart from having no chat partners.
                    this.errorMessage = response.ErrorMessage;
                    return null;
                }

                // Sorted with the most recent interaction first. Profiles whose LastInteraction
                // has no value compare lower than any date, so they sort last.
                return
                    chatProfiles.OrderByDescending(
                        p => p.LastInteraction)
                        .ToList();
            }
            catch (Exception e)
            {
                Logger.Current.Error(
                    "GetNewChatProfiles went wrong", e);
                return null;
            }
        }

        /// <summary>Updates local entity from a server one.</summary>
        /// <param name="serverEntity">Server entity.</param>
        /// <param name="localEntity">Local entity.</param>
        /// <returns>An async result.</returns>
        private async Task
            UpdateProfileFromServer(
            ChatProfileDto serverEntity, ChatProfile localEntity)
        {
            // The unread flag is set only if the server's last message is more than five seconds
            // newer than the local LastInteraction, or if there is no local value, and the last
            // message was received. Example: with local 10:00:00, a server time of 10:00:04 leaves
            // the flag alone, while 10:00:06 sets it. This step never clears the flag.
            if (!localEntity.LastInteraction.HasValue ||
                serverEntity.LastMessageDate.ConvertToUtcIfLocal() >
                localEntity.LastInteraction.Value
                    .AddSeconds(5))
            {
                if (serverEntity.LastMessageReceived)
                {
                    localEntity.UnreadMessages = true;
                }
            }

            // Server values then overwrite the local fields without any check. This includes
            // LastInteraction, which the test above needed to read before it changed.
            localEntity.IsLoggedIn = serverEntity.IsLoggedIn;
            localEntity.LastLoggedInDateTime =
                serverEntity.LastLoginDate.ConvertToUtcIfLocal();
            // LastInteraction is taken from the server's LastMessageDate here, whereas the DTO
            // conversion in the other GetChatProfile uses the DTO's LastInteraction.
            localEntity.LastInteraction =
                serverEntity.LastMessageDate.ConvertToUtcIfLocal();
            localEntity.LastMessage = serverEntity.LastMessage;
            localEntity.LastMessageReceived =
                serverEntity.LastMessageReceived;
            localEntity.MosaicVideoUrl = serverEntity.MosaicVideoUrl;
            localEntity.FullVideoUrl = serverEntity.FullVideoUrl;

            // Each call writes to the repository at once, so GetNewChatProfiles issues one update
            // per existing profile.
            await this.chatRepository.UpdateEntity(localEntity);
        }

        /// <summary>Convert a chat message dto into a chat message.</summary>
        /// <param name="chatMessage">Chat message dto.</param>
        /// <returns>A <see cref="Chat"/> object.</returns>
        private Chat GetChatMessage(ChatMessageDto chatMessage)
        {
            // Times are converted to UTC so they compare consistently with the stored
            // LastInteraction values. The chat is marked not dirty.
            return
                new Chat
                {
                    Id = chatMessage.Id,
                    DateTime = chatMessage.Sent.ConvertToUtcIfLocal(),
                    Message = chatMessage.Message,
                    ReceiverProfileId = chatMessage.ReceiverProfileId,
                    SenderProfileId = chatMessage.SenderProfileId,
                    IsDirty = false
                };
        }

        /// <summary>Convert a chat profile dto into a chat profile.</summary>
        /// <param name="chatProfile">Chat profile dto.</param>
        /// <returns>A <see cref="ChatProfile"/> object.</returns>
        private ChatProfile GetChatProfile(ChatProfileDto chatProfile)
        {
            // Builds a new local profile from server data with IsDirty false. Callers set
            // UnreadMessages themselves, and GetNewChatProfiles sets it to true.
            return
                new ChatProfile
                {
                    Id = chatProfile.Id,
                    FirstName = chatProfile.FirstName,
                    LastName = chatProfile.LastName,
                    Gender = chatProfile.Gender,
                    Description = chatProfile.Description,
                    FullVideoUrl = chatProfile.FullVideoUrl,
                    MosaicVideoUrl = chatProfile.MosaicVideoUrl,
                    LastInteraction =
                        chatProfile.LastInteraction
                                   .ConvertToUtcIfLocal(),
                    IsLoggedIn = chatProfile.IsLoggedIn,
                    LastLoggedInDateTime =
                        chatProfile.LastLoginDate
                                   .ConvertToUtcIfLocal(),
                    LastMessage = chatProfile.LastMessage,
                    LastMessageReceived =
                        chatProfile.LastMessageReceived,
                    IsDirty = false
                };
        }
    }
}
