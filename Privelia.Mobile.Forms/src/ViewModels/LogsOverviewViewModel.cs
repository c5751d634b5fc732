/*
 * Loads the debug log entries from the log service into a bindable list and lets the user open one
 * entry on its own detail page. Loading starts in the background as soon as the view model is
 * built, and Refresh can repeat it. Both paths set IsBusy around the service call, then update the
 * list on the main thread, and only when the response succeeded.
 */
namespace Privelia.Mobile.Forms.ViewModels
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.Views;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;


    public class LogsOverviewViewModel : NavigationViewModel
    {
        private readonly ILogService logService;
        private List<LogItem> logItems;
        private Command<LogItem> openLogCommand;

        public LogsOverviewViewModel(ILogService logsService)
        {
            this.logService = logsService;
            this.Title = "Debug logs";

            // The first load runs off the calling thread, so construction returns at once. If
            // cancellation was requested while GetLogs was awaited, the response is dropped.
            Task.Run(
                async () =>
                    {
                        this.IsBusy = true;
                        var response = await this.logService.GetLogs();
                        if (this.CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }

                        this.IsBusy = false;
                        // DisplayServiceResponse and the LogItems assignment are posted to the
                        // main thread, where the bound UI reads them. A failed response leaves the
                        // previous list in place.
                        Device.BeginInvokeOnMainThread(
                            () =>
                            {
                                this.DisplayServiceResponse(response);
                                if (response.Succeeded)
                                {
                                    this.LogItems = response.Entities.ToList();
                                }
                            });
                    },
                this.CancellationTokenSource.Token);

            // Opening the overview resets the unread notification counter to zero, and the message
            // lets any subscriber to "BatchMessageChanged" react to the new count.
            if (App.CurrentApp.ProfileStatus != null)
            {
                App.CurrentApp.ProfileStatus.UnreadNotifications = 0;
                MessagingCenter.Send(App.CurrentApp, "BatchMessageChanged");
            }
        }

        public List<LogItem> LogItems
        {
            get
            {
                return this.logItems;
            }
            set
            {
                this.SetProperty(ref this.logItems, value);
            }
        }

        public Command<LogItem> OpenLogCommand
        {
            get
            {
                // The command is created once, on first access, and can always execute. Its
                // initializer hands the tapped entry to the LogItem of the pushed LogsViewModel.
                return this.openLogCommand ?? (this.openLogCommand = new Command<LogItem>(async logItem =>
                    {
                        await Navigation.PushAsync<LogsViewModel>((model, page) =>
                            {
                                model.LogItem = logItem;
                            }, false);
                    }, logItem => true));
            }
        }


        /// <summary>
        /// Follows the same flow as the constructor's load, but without the cancellation check, and
        /// it brackets the call with debug output.
        /// </summary>
        public async Task Refresh()
        {
            this.IsBusy = true;
            Debug.WriteLine("BEGIN: FilterLogs");
            var response = await this.logService.GetLogs();
            this.IsBusy = false;
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    this.DisplayServiceResponse(response);
                    if (response.Succeeded)
                    {
                        this.LogItems = response.Entities.ToList();
                    }
                });

            Debug.WriteLine("END: FilterLogs");
        }
    }
}
