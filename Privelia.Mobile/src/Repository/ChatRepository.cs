using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;

using SQLite.Net.Async;
using System.Linq;

namespace Privelia.Mobile.Repository
{
	/// <summary>
	/// Permet d'accéder aux conversations en base de données
	/// </summary>
	[Preserve( Conditional = false )]
	public class ChatRepository : Repository<ChatProfile>, IChatRepository
	{

		public ChatRepository( IUnitOfWork unitOfWork ) : base( unitOfWork )
		{
		}

		/// <summary>
		/// Récupère les profil pour protervoir les conversations
		/// </summary>
		/// <returns>Liste des profils d'echanges</returns>
		public async Task<IList<ChatProfile>> GetChatProfiles()
		{
			// Sorted ascending on LastInteraction, so the profile with the oldest interaction
			// comes first; an empty table gives an empty list.
			var asyncResult = await Connection.Table<ChatProfile>()
				.OrderBy( x => x.LastInteraction ).ToListAsync();
			return asyncResult;
		}


		/// <summary>
		/// Permet de recuperer la derniere conversation pour un profil donné
		/// </summary>
		/// <param name="profileId">Guid du profil</param>
		/// <returns>La conversation</returns>
		public async Task<Chat> GetLastChatOfProfile( Guid profileId )
		{
			// A profile matches as either receiver or sender; descending order puts the newest
			// chat first, and the result is null when the profile has no chat.
			var asyncResult = await Connection.Table<Chat>()
				.Where( x => x.ReceiverProfileId == profileId || x.SenderProfileId == profileId )
				.OrderByDescending( x => x.DateTime )
				.FirstOrDefaultAsync();
			return asyncResult;
		}

		/// <summary>
		/// Récupère les conversations correspondant au profil donné
		/// </summary>
		/// <param name="profileId">Guid du profil</param>
		/// <returns>Tache de recuperation des dernieres conversations</returns>
		public async Task<IList<Chat>> GetChatsForProfile( Guid profileId )
		{
			// Same two-sided match, sorted ascending so the oldest chat comes first.
			var asyncResult = await Connection.Table<Chat>()
				.Where( x => x.ReceiverProfileId == profileId || x.SenderProfileId == profileId )
				.OrderBy( x => x.DateTime ).ToListAsync();
			return asyncResult;
		}


		/// <summary>
		/// Récupère la conversation correspondant au Guid donnée
		/// </summary>
		/// <param name="id">Guid de la conversation</param>
		/// <returns>La tache de récupération de la conversation</returns>
		public async Task<Chat> GetChat( Guid id )
		{
			// Resolves to null when no chat has this id.
			var asyncResult = await Connection.Table<Chat>().Where( x => x.Id == id ).FirstOrDefaultAsync();
			return asyncResult;
		}

		/// <summary>
		/// Ajoute une conversation
		/// </summary>
		/// <param name="chat">La conversation a ajouter</param>
		/// <returns>La tache d'insertion de la conversation</returns>
		public Task AddChat( Chat chat )
		{
			// The caller's instance is flagged before the insert, so the stored row carries
			// IsDirty set to true.
			chat.IsDirty = true;
			return Connection.InsertAsync( chat );
		}

		/// <summary>
		/// Supprime les conversations du profile donné
		/// </summary>
		/// <param name="profileId">Guid du profil</param>
		/// <returns>Tache de suppression des conversations</returns>
		public async Task DeleteChatsForProfile( Guid profileId )
		{
			// Rows are deleted one by one with separate awaits; if one delete fails, earlier ones
			// stay deleted. No chats means nothing is deleted.
			var chats = await GetChatsForProfile( profileId );
			foreach ( var chat in chats )
			{
				await Connection.DeleteAsync( chat );
			}
		}
	}
}
