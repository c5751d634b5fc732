/*
 * Registers with the push notification hub under a profile Guid; unregistering takes no argument.
 */
using System;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Repository.Contracts;

namespace Privelia.Mobile.Services.Contracts
{
	public interface IPushNotificationService
	{
		void RegisterToPushNotificationHub (Guid profileId);
		void UnregisterToPushNotificationHub ();
	}
}
