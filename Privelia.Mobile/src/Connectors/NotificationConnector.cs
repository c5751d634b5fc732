/*
 * Turns the two notification calls of the connector client into responses that do not throw to the
 * caller. A missing internet connection and any other exception are logged and returned as a
 * failed response carrying an error message. Callers then only need to check the response.
 */
namespace Privelia.Mobile.Connectors
{
    using System;
    using System.Threading.Tasks;

    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Mobile.Exceptions;
    using Privelia.Mobile.GlobalResources;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <summary>
    /// Connector to handle the notifications of the service.
    /// </summary>
    [Preserve(Conditional = false)]
    public class NotificationConnector : INotificationConnector
    {
        private readonly IConnectorClient client;

        public NotificationConnector(IConnectorClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Gets the notifications published since the start date of the request.
        /// </summary>
        public async Task<EntitiesResponse<NotificationDto>> GetNotifications(GetNotificationsRequest getNotificationsRequest)
        {
            // The await inside the try is what makes a faulted task from the client land in these
            // catch blocks; returning the task unawaited would let the exception reach the caller.
            try
            {
                return await this.client.InvokeApiAsync<GetNotificationsRequest, EntitiesResponse<NotificationDto>>("notifications/get", getNotificationsRequest);
            }
            catch (NoInternetConnectionException)
            {
                // This clause is placed before the general one, so a missing connection gets its
                // own message instead of the generic error.
                Logger.Current.Error("GetNotifications No internet connectivity");
                return new EntitiesResponse<NotificationDto>(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("GetNotifications failed", ex);
                // Any other failure is logged with the exception and reported with the generic
                // message.
                return new EntitiesResponse<NotificationDto>(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Tells the service when the notifications were read.
        /// </summary>
        public async Task<ServiceResponse> UpdateNotificationsRead(UpdateNotificationsReadRequest updateNotificationsReadRequest)
        {
            try
            {
                // Same pattern as GetNotifications: awaited inside the try so failures become a
                // ServiceResponse.
                return await this.client.InvokeApiAsync<UpdateNotificationsReadRequest, ServiceResponse>("notifications/updateread", updateNotificationsReadRequest);
            }
            catch (NoInternetConnectionException)
            {
                Logger.Current.Error("UpdateNotificationsRead No internet connectivity");
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("UpdateNotificationsRead failed", ex);
                // The exception details go only to the log; the caller sees the generic message.
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }
    }
}
