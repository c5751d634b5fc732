/*
 * Declares notification access on the app's Notification model: a list for a request, one
 * notification by Guid, and marking one as read.
 */
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System;
using System.Threading.Tasks;

namespace Privelia.Mobile.Services.Contracts
{
	public interface INotificationService
	{
		Task<EntitiesResponse<Notification>> GetNotifications (GetNotificationsRequest getNotificationRequest);
		
		/// <summary>
		/// Unlike the connector's Task-based UpdateNotificationsRead, this takes a single
		/// Notification and returns synchronously.
		/// </summary>
		ServiceResponse UpdateNotificationsRead (Notification notification);
		
		Task<EntityResponse<Notification>> GetNotification (Guid id);
	}	
}
