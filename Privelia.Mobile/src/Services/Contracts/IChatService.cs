/*
 * Declares chat operations on the app's Chat and ChatProfile models rather than the connector
 * DTOs. It adds profile synchronization, read-state updates and the hub proxy for live messages.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Repository.Contracts;
using Microsoft.AspNet.SignalR.Client;
using Privelia.Service.Domain.Messages;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Services.Contracts
{
	public interface IChatService
	{
		Task<EntitiesResponse<ChatProfile>> GetAvailableChatProfiles ();

		Task<EntityResponse<ChatProfile>> GetChatProfile (Guid profileId);

		/// <summary>
		/// maximumEntities defaults to 100 only when it is omitted. An explicit null is passed
		/// through as null.
		/// </summary>
		Task<EntitiesResponse<Chat>> GetChatsForProfile (Guid profileId, int? maximumEntities = 100);

		Task<ServiceResponse> AddChat (Chat chat);

		Task<IHubProxy> GetChatProxy ();

		void DisconnectFromHub ();

		Task<ServiceResponse> SynchronizeAvailableChatProfiles ();

		Task<IsProfileOnlineResponse> IsProfileOnline(Guid profileId);

		Task<EntityResponse<ChatProfile>> SetProfileAllChatsRead(Guid id);

		Task<EntityResponse<ChatProfile>> UpdateProfileWithLatestReceivedChat(Chat chat, bool alreadyRead);

	}	
}
