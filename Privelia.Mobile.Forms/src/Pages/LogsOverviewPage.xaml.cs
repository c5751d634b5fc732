/*
 * Debug log list page. Pull-to-refresh asks a bound LogsOverviewViewModel to reload, and tapping a
 * row sends the tapped LogItem to the view model's open command. The refresh command is created
 * once and attached to the list in the constructor.
 */
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Pages
{
    public partial class LogsOverviewPage : AbsolutePageWithIndicator
    {
        private Command refreshCommand;

        public LogsOverviewPage()
        {
            ShowTopBar = false;
            InitializeComponent();
            NotificationsListView.RefreshCommand = RefreshCommand;
            Title = "Debug logs";
        }

        private Command RefreshCommand
        {
            get
            {
                return refreshCommand ??
                       (refreshCommand = new Command(async () =>
                       {
                           var viewModel = BindingContext as LogsOverviewViewModel;
                           if (viewModel != null)
                           {
                               await viewModel.Refresh();
                           }
                           // Called even when no matching view model is bound, so the refresh
                           // spinner stops; an exception from Refresh would skip this call.
                           NotificationsListView.EndRefresh();
                       }
                           , () => true));
            }
        }

        private void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var vm = BindingContext as LogsOverviewViewModel;
            var log = e.Item as LogItem;
            // A tapped item that is not a LogItem reaches the command as null; with no view model
            // bound, the tap is ignored.
            vm?.OpenLogCommand.Execute(log);
        }
    }
}
