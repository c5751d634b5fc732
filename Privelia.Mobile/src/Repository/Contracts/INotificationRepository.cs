/*
 * Local notification store: the generic members for Notification plus GetNotifications, which
 * returns a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface INotificationRepository : IRepository<Notification>, IReadOnlyLocalRepository<Notification>
	{
		Task<IList<Notification>> GetNotifications ();		
	}
}
