/*
 * Stands in for the notification connector with two in-memory notifications and an update that
 * does nothing. GetNotifications builds a new list on each call, so marking items read through
 * UpdateNotificationsRead never changes what the next fetch returns.
 */
namespace Privelia.Mobile.Connectors.Mocks
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain;
    using Privelia.Mobile.Connectors.Contracts;

    [Preserve(Conditional = false)]
    public class NotificationConnectorMock : INotificationConnector
    {
        public Task<EntitiesResponse<Privelia.Service.Domain.Model.NotificationDto>> GetNotifications(GetNotificationsRequest getNotificationsRequest)
        {
            var list = new List<Privelia.Service.Domain.Model.NotificationDto>();

            // Unread sample: Read is left at its default, and Published is 34 days before now.
            list.Add(
                new Privelia.Service.Domain.Model.NotificationDto
                {
                    Id = System.Guid.NewGuid(),
                    Message = "hoihoi een mock bericht",
                    Title = "Titel mock",
                    Published = System.DateTime.Now.AddDays(-34)
                });

            // Read sample: Read is set to the current time and Published is 60 days before now, so
            // the two items cover both read states.
            list.Add(
                new Privelia.Service.Domain.Model.NotificationDto
                {
                    Id = System.Guid.NewGuid(),
                    Message = "Mock 2",
                    Title = "Gelezen mock",
                    Published = System.DateTime.Now.AddDays(-60),
                    Read = System.DateTime.Now
                });

            return Task.FromResult<EntitiesResponse<Privelia.Service.Domain.Model.NotificationDto>>(new EntitiesResponse<Privelia.Service.Domain.Model.NotificationDto>(list));
        }

        /// <summary>
        /// It is marked async but awaits nothing, so it runs synchronously and returns a task that
        /// is already complete.
        /// </summary>
        public async Task<ServiceResponse> UpdateNotificationsRead(UpdateNotificationsReadRequest updateNotificationsReadRequest)
        {
            return new ServiceResponse();
        }
    }
}
