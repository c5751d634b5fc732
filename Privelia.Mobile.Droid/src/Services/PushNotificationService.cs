using System;
using Gcm.Client;
using Privelia.Mobile.Services.Contracts;
using WindowsAzure.Messaging;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="IPushNotificationService"/>: registers the device with GCM and
	/// then with the Azure notification hub, tagged with the profile id.
	/// </summary>
	public class PushNotificationService : IPushNotificationService
	{
		private readonly IServiceConfiguration serviceConfiguration;

		/// <summary>
		/// Initializes a new instance of the <see cref="PushNotificationService"/> class.
		/// </summary>
		/// <param name="serviceConfiguration">The sender id and notification hub to register with.</param>
		public PushNotificationService(IServiceConfiguration serviceConfiguration)
		{
			this.serviceConfiguration = serviceConfiguration;
		}

		/// <inheritdoc cref="IPushNotificationService"/>
		public void RegisterToPushNotificationHub(Guid profileId)
		{
			try
			{
				var context = global::Xamarin.Forms.Forms.Context;
				// These checks throw when the device or manifest cannot use GCM; the catch below
				// only logs the error.
				GcmClient.CheckDevice(context);
				GcmClient.CheckManifest(context);
				GcmClient.Register(context, serviceConfiguration.GcmSenderId);

				var registrationId = GcmClient.GetRegistrationId(context);
				var hub = CreateHub();
				// Earlier hub registrations of this id are removed first, so the device carries
				// only this profile's tag.
				hub.UnregisterAll(registrationId);
				// The profile id is the tag that notifications are addressed to.
				hub.Register(registrationId, profileId.ToString());
				Logger.Current.Info("Registered for push notifications of profile {0}", profileId);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("Error while registering for push notifications", ex);
			}
		}

		/// <inheritdoc cref="IPushNotificationService"/>
		public void UnregisterToPushNotificationHub()
		{
			try
			{
				var context = global::Xamarin.Forms.Forms.Context;
				// Hub registrations are removed before GCM unregisters, while the registration id
				// can still be read.
				CreateHub().UnregisterAll(GcmClient.GetRegistrationId(context));
				GcmClient.UnRegister(context);
			}
			catch (Exception ex)
			{
				Logger.Current.Error("Error while unregistering for push notifications", ex);
			}
		}

		private NotificationHub CreateHub()
		{
			// A new hub object is created on every call.
			return new NotificationHub(serviceConfiguration.PushNotificationHubPath, serviceConfiguration.PushNotificationServiceBusUrl, global::Xamarin.Forms.Forms.Context);
		}
	}
}
