namespace Privelia.Service.Domain.Notifications
{
    /// <summary>
    /// The data of a push notification, handed to its handler.
    /// </summary>
    public interface IPushNotification
    {
    }
}
