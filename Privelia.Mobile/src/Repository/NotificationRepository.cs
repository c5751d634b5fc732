using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Privelia.Mobile.Repository
{
	/// <summary>
	/// Permet d'acceder aux notification en base de données
	/// </summary>
	[Preserve( Conditional = false )]
	public class NotificationRepository : Repository<Notification>, INotificationRepository
	{
		public NotificationRepository( IUnitOfWork unitOfWork ) : base( unitOfWork )
		{
		}

		/// <summary>
		/// Récupère les dernieres notifications
		/// </summary>
		/// <returns>Liste des notifications</returns>
		public async Task<IList<Notification>> GetNotifications()
		{
			// Sorted ascending on Published, so the oldest notification comes first; every stored
			// row is returned with no limit.
			var asyncResult = await Connection.Table<Notification>().OrderBy( x => x.Published ).ToListAsync();
			return asyncResult;
		}
	}
}
