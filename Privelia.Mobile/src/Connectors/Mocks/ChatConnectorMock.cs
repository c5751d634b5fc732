/*
 * Stands in for the chat connector with fixed in-memory data: two chat profiles, and two messages
 * tied to the requested profile, one received by it and one sent by it. The hub calls finish at
 * once and never connect. The proxy they return is null, so callers that use it must handle null.
 */
namespace Privelia.Mobile.Connectors.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Microsoft.AspNet.SignalR.Client;

    [Preserve(Conditional = false)]
    public partial class ChatConnectorMock : IChatConnector
    {
        /// <summary>
        /// Each call makes new Guids, so profile ids differ from call to call and cannot be matched
        /// across calls.
        /// </summary>
        public Task<EntitiesResponse<ChatProfileDto>> GetAvailableChatProfiles()
        {
            var list = new List<ChatProfileDto>();
            list.Add(
                new ChatProfileDto
                {
                    Id = Guid.NewGuid(),
                    FirstName = "Mock 1"
                });

            list.Add(
                new ChatProfileDto
                {
                    Id = Guid.NewGuid(),
                    FirstName = "Mock 2"
                });

            return Task.FromResult<EntitiesResponse<ChatProfileDto>>(new EntitiesResponse<ChatProfileDto>(list));
        }

        /// <summary>
        /// Times are relative to now: the first message has Received 10 and Sent 9 minutes ago, and
        /// the second has Received 5 and Sent 4 minutes ago.
        /// </summary>
        public Task<EntitiesResponse<ChatMessageDto>> GetChatMessagesForProfile(GetChatMessagesRequest getChatMessagesRequest)
        {
            var list = new List<ChatMessageDto>();
            list.Add(new ChatMessageDto
            {
                Id = Guid.NewGuid(),
                ReceiverProfileId = getChatMessagesRequest.ChatProfileId,
                Message = "Hallo berciht 1",
                Received = DateTime.Now.AddMinutes(-10),
                Sent = DateTime.Now.AddMinutes(-9)
            });

            list.Add(new ChatMessageDto
            {
                Id = Guid.NewGuid(),
                SenderProfileId = getChatMessagesRequest.ChatProfileId,
                Message = "Een ander bericht",
                Received = DateTime.Now.AddMinutes(-5),
                Sent = DateTime.Now.AddMinutes(-4)
            });

            return Task.FromResult<EntitiesResponse<ChatMessageDto>>(new EntitiesResponse<ChatMessageDto>(list));
        }

        public Task<IHubProxy> GetChatProxy()
        {
            return Task.FromResult<IHubProxy>(null);
        }

        public Task EnsureHubsConnected()
        {
            // An already completed Task<int> serves as the plain Task result.
            return Task.FromResult<int>(0);
        }

        public void DisconnectFromHub()
        {
        }
    }
}
