/*
 * Answers the chat profile calls with fixed data at once, without any network call: every profile
 * is reported online, and a chat profile carries the requested id with a fixed first name.
 */
namespace Privelia.Mobile.Connectors.Mocks
{
    using System;
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <summary>
    /// The chat profile calls of the chat connector mock.
    /// </summary>
    public partial class ChatConnectorMock : IChatConnector
    {
        public Task<IsProfileOnlineResponse> GetIsOnline(Guid profileId)
        {
            // The task is already complete, and the last login time is taken in UTC at each call,
            // so it always equals now.
            return Task.FromResult(new IsProfileOnlineResponse
            {
                Online = true,
                LastLoggedInDateTime = DateTime.UtcNow
            });
        }

        public Task<EntityResponse<ChatProfileDto>> GetChatProfile(Guid profileId)
        {
            // Only the id and the first name are filled; the other fields of the profile keep
            // their defaults.
            return Task.FromResult(new EntityResponse<ChatProfileDto>(new ChatProfileDto
            {
                Id = profileId,
                FirstName = "Mock 1"
            }));
        }
    }
}
