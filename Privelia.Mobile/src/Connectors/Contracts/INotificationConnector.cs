/*
 * Declares the notification calls: fetching NotificationDto items for a GetNotificationsRequest
 * and sending which notifications were read, both as Tasks.
 */
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System.Threading.Tasks;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface INotificationConnector
	{
		Task<EntitiesResponse<NotificationDto>> GetNotifications (GetNotificationsRequest getNotificationsRequest);
		Task<ServiceResponse> UpdateNotificationsRead (UpdateNotificationsReadRequest updateNotificationsReadRequest);
	}	
}
