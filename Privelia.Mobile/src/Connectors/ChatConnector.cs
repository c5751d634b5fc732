/*
 * Wraps chat-related calls on an injected connector client so that callers get response objects
 * instead of exceptions. The request-style methods send a route name, and sometimes a request
 * object, through the client's API invoker. After logging, a missing connection becomes a response
 * carrying the no-connectivity message, and any other exception becomes one carrying the generic
 * error message. Hub access goes through the same client. Fetching the proxy yields null on
 * failure, while starting and disconnecting hubs forward straight to the client and let its
 * exceptions reach the caller.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Privelia.Mobile.Exceptions;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.GlobalResources;

namespace Privelia.Mobile.Connectors
{
    [Preserve]
    public class ChatConnector : IChatConnector
    {
        /// <summary>
        /// Single client used for both the API calls and the hub operations below; it is set once
        /// in the constructor and never replaced.
        /// </summary>
        readonly IConnectorClient client;

        public ChatConnector(IConnectorClient client)
        {
            this.client = client;
        }

        public async Task<EntitiesResponse<ChatProfileDto>> GetAvailableChatProfiles()
        {
            // The no-connectivity catch comes before the general one, so an offline device gets
            // the connectivity message rather than the generic failure text.
            try
            {
                EntitiesResponse<ChatProfileDto> result = await client.InvokeApiAsync<EntitiesResponse<ChatProfileDto>>("chat/availableprofiles");
                return result;
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("GetAvailableChatProfiles No internet connectivity");
                return new EntitiesResponse<ChatProfileDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetAvailableChatProfiles failed", ex);
                return new EntitiesResponse<ChatProfileDto>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntityResponse<ChatProfileDto>> GetChatProfile(Guid profileId)
        {
            try
            {
                // Unlike the profile list call, this one sends a request body carrying the profile
                // id along with the route.
                EntityResponse<ChatProfileDto> result = await
                    client.InvokeApiAsync<GetChatProfileRequest, EntityResponse<ChatProfileDto>>(
                        "chat/chatprofile", new GetChatProfileRequest { ChatProfileId = profileId });
                return result;
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("GetChatProfile No internet connectivity");
                return new EntityResponse<ChatProfileDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetChatProfile failed", ex);
                return new EntityResponse<ChatProfileDto>(ErrorMessages.Something_went_wrong);
            }
        }


        public async Task<IsProfileOnlineResponse> GetIsOnline(Guid profileId)
        {
            try
            {
                // Each call asks the service again; this class keeps no cached online state.
                IsProfileOnlineResponse result = await
                    client.InvokeApiAsync<IsProfileOnlineRequest, IsProfileOnlineResponse>(
                        "chat/isonline", new IsProfileOnlineRequest { ChatProfileId = profileId });
                return result;
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("GetIsOnline No internet connectivity");
                return new IsProfileOnlineResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetIsOnline failed", ex);
                return new IsProfileOnlineResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// calls the profile chat message api using the given request
        /// </summary>
        public async Task<EntitiesResponse<ChatMessageDto>> GetChatMessagesForProfile(GetChatMessagesRequest getChatMessagesRequest)
        {
            try
            {
                // The caller's request is forwarded as it is; this method adds no fields of its
                // own.
                var result = await client.InvokeApiAsync<GetChatMessagesRequest, EntitiesResponse<ChatMessageDto>>("chat/getchatmessagesforprofile", getChatMessagesRequest);

                return result;
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("GetChatMessagesForProfile No internet connectivity");
                return new EntitiesResponse<ChatMessageDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetChatMessagesForProfile failed", ex);
                return new EntitiesResponse<ChatMessageDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// gets the SignalR chat hub proxy
        /// </summary>
        public async Task<IHubProxy> GetChatProxy()
        {
            // There is no separate no-connectivity branch here. Every failure is logged and turned
            // into null, so callers must null-check the proxy before using it.
            try
            {
                IHubProxy result = await client.GetChatHubProxy();
                return result;
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetChatProxy failed", ex);
                return null;
            }
        }

        public async Task EnsureHubsConnected()
        {
            // With no try/catch, a failure to start the hubs reaches the caller, unlike the API
            // methods above.
            await client.EnsureHubsStarted();
        }

        public void DisconnectFromHub()
        {
            // Synchronous pass-through; errors from the client are likewise not caught here.
            client.DisconnectHubs();
        }
    }
}
