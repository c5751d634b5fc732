using Privelia.Mobile.Services.Contracts;

namespace Privelia.Mobile.Connectors.Configuration
{
    /// <summary>
    /// Configuration module class.
    /// </summary>
    public class ProductionConfiguration : IServiceConfiguration
    {
        /// <summary>
        /// Gets the service location.
        /// </summary>
        /// <value>
        /// The service location.
        /// </value>
        public string ServiceLocation
        {
            get
            {
                // Production endpoint. The test class returns a different host, so whichever class
                // is bound to the interface decides which backend every call reaches.
                return "https://service.example/";
            }
        }

        /// <summary>
        /// Gets the application key.
        /// </summary>
        /// <value>
        /// The application key.
        /// </value>
        public string ApplicationKey
        {
            get
            {
                return "YOUR_PRODUCTION_APPLICATION_KEY";
            }
        }

        /// <summary>
        /// Gets the service bus URL.
        /// </summary>
        /// <value>
        /// The service bus URL.
        /// </value>
        public string PushNotificationServiceBusUrl
        {
            get
            {
                return "sb://notifications.example/";
            }
        }

        /// <summary>
        /// Gets the notification hub listen connection.
        /// </summary>
        /// <value>
        /// The notification hub listen connection.
        /// </value>
        public string PushNotificationIosListenSecret
        {
            get
            {
                return "YOUR_PRODUCTION_LISTEN_SECRET";
            }
        }

        /// <summary>
        /// Gets the GCM sender identifier.
        /// </summary>
        /// <value>
        /// The GCM sender identifier.
        /// </value>
        public string GcmSenderId
        {
            get
            {
                // The test class returns this same sender value, so the setting is shared by both
                // environments.
                return "YOUR_GCM_SENDER_ID";
            }
        }

        /// <summary>
        /// Gets the notification hub path.
        /// </summary>
        /// <value>
        /// The notification hub path.
        /// </value>
        public string PushNotificationHubPath
        {
            get
            {
                // The only difference from the test hub name is the missing suffix. That
                // difference keeps device registrations in the two environments apart.
                return "glimpsnotification";
            }
        }

        /// <summary>
        /// Gets the application identifier.
        /// </summary>
        /// <value>
        /// The application identifier.
        /// </value>
        public string FacebookAppId
        {
            get
            {
                // The Facebook values are identical in both classes. Changing one without the
                // other makes the environments diverge.
                return "YOUR_FACEBOOK_APP_ID";
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string FacebookDisplayName
        {
            get
            {
                return "privelia";
            }
        }
    }
}
