/*
 * Stores chat profiles and their chats locally. Besides the generic ChatProfile members, it lists
 * profiles, adds and reads chats by id, and returns or deletes chats per profile Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IChatRepository : IRepository<ChatProfile>, IReadOnlyLocalRepository<ChatProfile>
	{
		Task<IList<ChatProfile>> GetChatProfiles ();
		Task<IList<Chat>> GetChatsForProfile (Guid profileId);
		Task AddChat (Chat chat);
		Task<Chat> GetChat (Guid id);
		Task DeleteChatsForProfile(Guid profileId);
		Task<Chat> GetLastChatOfProfile (Guid profileId);
	}
}
