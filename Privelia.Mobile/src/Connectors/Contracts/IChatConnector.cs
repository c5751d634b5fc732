/*
 * Declares the chat calls: chat profiles and messages as DTO responses, a profile's online state,
 * and the SignalR hub connection. GetChatProxy returns an IHubProxy for live messaging, and
 * EnsureHubsConnected and DisconnectFromHub manage the connection behind it.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface IChatConnector
	{
		Task<EntitiesResponse<ChatProfileDto>> GetAvailableChatProfiles ();
		Task<EntitiesResponse<ChatMessageDto>> GetChatMessagesForProfile (GetChatMessagesRequest getChatMessagesRequest);
		Task<IHubProxy> GetChatProxy ();
		Task EnsureHubsConnected();
		void DisconnectFromHub ();
		Task<IsProfileOnlineResponse> GetIsOnline(Guid profileId);
		Task<EntityResponse<ChatProfileDto>> GetChatProfile(Guid profileId);
	}
}
