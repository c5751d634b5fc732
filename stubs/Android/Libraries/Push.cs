// Stand-in for GCM push (Gcm.Client) and the Azure notification hub (WindowsAzure.Messaging): registration succeeds and is kept; no push message is ever delivered.
namespace Gcm.Client
{
    using System;
    using Android.Content;

    /// <summary>
    /// Registers the device with Google Cloud Messaging.
    /// </summary>
    public static class GcmClient
    {
        private static string registrationId = string.Empty;

        public static void CheckDevice(Context context)
        {
        }

        public static void CheckManifest(Context context)
        {
        }

        /// <summary>
        /// Registers the device for the senders; the registration id is then known.
        /// </summary>
        public static void Register(Context context, params string[] senderIds)
        {
            if (senderIds == null || senderIds.Length == 0)
            {
                throw new ArgumentException("No sender id given", "senderIds");
            }

            if (string.IsNullOrEmpty(registrationId))
            {
                registrationId = Guid.NewGuid().ToString("N");
            }
        }

        public static void UnRegister(Context context)
        {
            registrationId = string.Empty;
        }

        public static string GetRegistrationId(Context context)
        {
            return registrationId;
        }
    }
}

namespace WindowsAzure.Messaging
{
    using System;
    using System.Collections.Generic;
    using Android.Content;

    /// <summary>
    /// A registration of a device with a notification hub.
    /// </summary>
    public class Registration : Java.Lang.Object
    {
        public string PNSHandle { get; internal set; }

        public ICollection<string> Tags { get; internal set; }
    }

    /// <summary>
    /// Registers devices with an Azure notification hub; registrations are kept per hub path.
    /// </summary>
    public class NotificationHub : Java.Lang.Object
    {
        private static readonly Dictionary<string, List<Registration>> Hubs = new Dictionary<string, List<Registration>>();
        private readonly string path;

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            if (string.IsNullOrEmpty(notificationHubPath) || string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("A notification hub needs a path and a connection string");
            }

            this.path = notificationHubPath;
        }

        public Registration Register(string pnsHandle, params string[] tags)
        {
            var registration = new Registration { PNSHandle = pnsHandle, Tags = tags };
            lock (Hubs)
            {
                if (!Hubs.ContainsKey(this.path))
                {
                    Hubs[this.path] = new List<Registration>();
                }

                Hubs[this.path].Add(registration);
            }

            return registration;
        }

        public void UnregisterAll(string pnsHandle)
        {
            lock (Hubs)
            {
                if (Hubs.ContainsKey(this.path))
                {
                    Hubs[this.path].RemoveAll(r => r.PNSHandle == pnsHandle);
                }
            }
        }
    }
}
