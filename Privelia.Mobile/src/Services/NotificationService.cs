/*
 * Keeps a local notification store in step with a remote notification source and sends read dates
 * back to it. GetNotifications fills an empty store with everything from a fixed start date;
 * otherwise it fetches items published from the last stored notification's date onward and adds
 * only ids it has not seen, inside one repository transaction. GetNotification falls back to that
 * refresh when an id is not stored locally. UpdateNotificationsRead stamps and saves a read time,
 * then chains SynchronizeNotificationReads, which uploads dirty, read notifications and clears
 * their dirty flag only when the upload succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Extensions;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;

namespace Privelia.Mobile.Services
{
    [Preserve(Conditional = false)]
    public class NotificationService : INotificationService
    {
        private readonly INotificationConnector notificationConnector;

        private readonly INotificationRepository notificationRepository;

        public NotificationService(INotificationConnector notificationConnector, INotificationRepository notificationRepository)
        {
            this.notificationConnector = notificationConnector;
            this.notificationRepository = notificationRepository;
        }

        public async Task<EntitiesResponse<Notification>> GetNotifications(GetNotificationsRequest getNotificationRequest)
        {
            try
            {
                var notifications = await this.notificationRepository.GetNotifications();

                // With an empty store, everything since the fixed start date is downloaded. Each
                // item is saved and then marked not dirty, so server data is not later picked up
                // as a pending read to upload.
                if (!notifications.Any())
                {
                    var asyncResponse = await this.notificationConnector.GetNotifications(new GetNotificationsRequest { StartDate = new DateTime(2015, 1, 1) });
                    // The list is replaced before the response is checked, so a failed download
                    // returns a successful but empty response rather than an error.
                    notifications = new List<Notification>();

                    if (asyncResponse.Succeeded)
                    {
                        foreach (var notification in asyncResponse.Entities)
                        {
                            var notificationModel = GetNotification(notification);
                            await this.notificationRepository.AddEntity(notificationModel);
                            await this.notificationRepository.SetDirtyFalse(notificationModel);
                            notifications.Add(notificationModel);
                        }
                    }
                }
                else
                {
                    Action<ITransactionRepository<Notification>> transaction = null;

                    // The store is non-empty in this branch, so this is not null. Its Published
                    // date is the lower bound for the fetch, so the connector may return items
                    // already stored; the id check below drops those.
                    var lastNotification = notifications.LastOrDefault();
                    var response = await this.notificationConnector.GetNotifications(new GetNotificationsRequest { StartDate = lastNotification.Published });    

                    if (response != null && response.Succeeded)
                    {
                        // Known ids are skipped rather than updated, so a changed title or
                        // server-side read date for an existing notification is not copied into
                        // the store here.
                        transaction = repository =>
                        {
                            foreach (var notification in response.Entities)
                            {
                                var notificationModel = GetNotification(notification);
                                var savedNotification = repository.FindFirstEntityBy(e => e.Id == notification.Id);

                                if (savedNotification == null)
                                {
                                    repository.AddEntity(notificationModel);
                                    repository.SetDirtyFalse(notificationModel);
                                    notifications.Add(notificationModel);
                                }
                            }
                        };

                        await this.notificationRepository.RunInTransaction(transaction);
                    }
                }

                // Sorting here gives newest-first output whatever order the repository returned
                // and new items were appended in.
                return new EntitiesResponse<Notification>(notifications.OrderByDescending(n => n.Published));
            }
            catch (Exception exception)
            {
                Logger.Current.Error("GetNotifications went wrong", exception);
                return new EntitiesResponse<Notification>(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<EntityResponse<Notification>> GetNotification(Guid id)
        {
            try
            {
                var notification = await this.notificationRepository.FindFirstEntityBy(e => e.Id == id);

                if (notification == null)
                {
                    // The refresh result is ignored and only the repository is read again. If the
                    // id is still absent, the response wraps a null entity rather than an error.
                    await GetNotifications(new GetNotificationsRequest());
                    notification = await this.notificationRepository.FindFirstEntityBy(e => e.Id == id);
                }

                return new EntityResponse<Notification>(notification);
            }
            catch
            {
                return new EntityResponse<Notification>(ErrorMessages.Something_went_wrong);
            }
        }

        public ServiceResponse UpdateNotificationsRead(Notification notification)
        {
            try
            {
                notification.Read = DateTime.UtcNow;
                // The save is not awaited. Synchronization is chained with ContinueWith and runs
                // whether or not the save faulted, so success is returned before either finishes.
                this.notificationRepository.UpdateEntity(notification).ContinueWith(t => this.SynchronizeNotificationReads());
                return new ServiceResponse();
            }
            catch (Exception exception)
            {
                Logger.Current.Error("UpdateNotificationsRead went wrong", exception);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        public async Task<ServiceResponse> SynchronizeNotificationReads()
        {
            try
            {
                // Selects notifications read locally but not yet confirmed by the server; unread
                // dirty items are left out.
                var notifications = await this.notificationRepository.FindEntitiesBy(p => p.IsDirty && p.Read != null);

                var updateNotificationsRequest = new UpdateNotificationsReadRequest
                {
                    Notifications = notifications.Select(p => new UpdateNotificationInfo
                    {
                        NotificationId = p.Id, 
                        ReadDate = p.Read.HasValue ? p.Read.Value.ToUniversalTime() : DateTime.UtcNow,
                    })
                };

                var response = await this.notificationConnector.UpdateNotificationsRead(updateNotificationsRequest);
                // On failure the dirty flags stay set, so a later call uploads the same reads
                // again. The method still returns a successful response and only logs the failure.
                if (response.Succeeded)
                {
                    await this.notificationRepository.SetDirtyFalse(notifications);
                }
                else
                {
                    Logger.Current.Error("SynchronizeNotificationReads - Could not update notifications read date.");
                }

                return new ServiceResponse();
            }
            catch (Exception exception)
            {
                Logger.Current.Error("SynchronizeNotificationReads - Exception occurred.", exception);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }

        /// <summary>
        /// Published goes through ConvertToUtcIfLocal, so local times are turned into UTC before
        /// storage; Read is copied as received, and IsDirty starts false.
        /// </summary>
        private Notification GetNotification(NotificationDto notification)
        {
            return new Notification
            {
                Id = notification.Id,
                Message = notification.Message,
                Published = notification.Published.ConvertToUtcIfLocal(),
                Title = notification.Title,
                Read = notification.Read,
                IsDirty = false
            };
        }
    }
}
