/*
 * Contract for a handler that receives a push notification along with its typed payload; because T
 * is contravariant, a handler for a base payload type also accepts derived ones.
 */
using Privelia.Service.Domain.Notifications;

namespace Privelia.Mobile.Forms.NotificationHandlers.Contracts
{
    public interface IPushNotificationHandler<in T> where T : IPushNotification
    {
        void HandleMessage(PushNotification notification, T data);
    }
}
