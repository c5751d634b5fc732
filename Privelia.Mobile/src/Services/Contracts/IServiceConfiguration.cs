/*
 * Read-only string settings: the back-end location and key, push notification bus and hub values
 * for iOS and GCM, and Facebook app details.
 */
namespace Privelia.Mobile.Services.Contracts
{
	public interface IServiceConfiguration
	{
		string ServiceLocation { get; }

		string ApplicationKey { get; }

		string PushNotificationServiceBusUrl { get; }

		string PushNotificationHubPath { get; }

		string PushNotificationIosListenSecret { get; }

		string GcmSenderId { get; }

		string FacebookAppId { get; }
		string FacebookDisplayName { get; }
	}
}
