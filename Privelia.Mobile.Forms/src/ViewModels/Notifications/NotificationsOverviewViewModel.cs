namespace Privelia.Mobile.Forms.ViewModels.Notifications
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the notifications overview: the list, its refresh and opening one.
    /// </summary>
    public class NotificationsOverviewViewModel : NavigationViewModel
    {
        private readonly INotificationService notificationService;
        private List<Notification> notifications;
        private Command<Notification> openNotificationCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationsOverviewViewModel"/> class.
        /// </summary>
        /// <param name="notificationService">The notification service.</param>
        public NotificationsOverviewViewModel(INotificationService notificationService)
        {
            this.notificationService = notificationService;
            this.Title = AppResources.NotificationsTitle;

            // Loading starts on a pool thread from the constructor. The token only stops the task
            // from starting if the source is already cancelled.
            Task.Run(this.Refresh, this.CancellationTokenSource.Token);

            // ProfileStatus may be null. The unread count is reset as soon as the overview opens,
            // before the list has loaded.
            if (App.CurrentApp.ProfileStatus != null)
            {
                App.CurrentApp.ProfileStatus.UnreadNotifications = 0;
                // Subscribers match this message by its exact name and by App.CurrentApp as the
                // sender.
                MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");
            }
        }

        /// <summary>
        /// Gets or sets the notifications, newest first.
        /// </summary>
        public List<Notification> Notifications
        {
            get { return this.notifications; }
            set { this.SetProperty(ref this.notifications, value); }
        }

        /// <summary>
        /// Gets the command that shows a notification and marks it read.
        /// </summary>
        public Command<Notification> OpenNotificationCommand
        {
            get
            {
                return this.openNotificationCommand ?? (this.openNotificationCommand = new Command<Notification>(
                    async notification =>
                    {
                        if (notification == null)
                        {
                            return;
                        }

                        this.notificationService.UpdateNotificationsRead(notification);
                        // A copy is assigned instead of the same list, so the property holds a
                        // different reference and the list is rebound to show the read state.
                        this.Notifications = this.Notifications.ToList();
                        await this.DisplayAlert(notification.Title, notification.Message, AppResources.OkButton);
                    }));
            }
        }

        /// <summary>
        /// Loads the notifications again.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task Refresh()
        {
            this.IsBusy = true;
            var response = await this.notificationService.GetNotifications(new GetNotificationsRequest());
            this.IsBusy = false;
            // Refresh can run off the main thread, so the response is applied to the bound
            // properties on the main thread.
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    // This call is not awaited and shows nothing on success. The list is replaced
                    // only when the call succeeded.
                    this.DisplayServiceResponse(response);
                    if (response.Succeeded)
                    {
                        this.Notifications = response.Entities.ToList();
                    }
                });
        }
    }
}
