namespace Privelia.Service.Domain.Notifications
{
    /// <summary>
    /// A push notification as the device receives it.
    /// </summary>
    public class PushNotification
    {
    }
}
