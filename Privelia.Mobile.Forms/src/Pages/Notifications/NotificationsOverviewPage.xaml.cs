/*
 * Notifications list page. Pull-to-refresh asks a bound NotificationsOverviewViewModel to reload,
 * and tapping a row passes the tapped Notification to the view model's open command. The refresh
 * command is built once and assigned to the list view in the constructor, and the title comes from
 * the app's resources.
 */
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Notifications;
using Privelia.Mobile.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Pages.Notifications
{
    public partial class NotificationsOverviewPage : AbsolutePageWithIndicator
    {
        private Command refreshCommand;

        public NotificationsOverviewPage()
        {
            ShowTopBar = false;
            InitializeComponent();
            NotificationsListView.RefreshCommand = RefreshCommand;
            Title = AppResources.NotificationsTitle;
        }

        private Command RefreshCommand
        {
            get
            {
                return refreshCommand ??
                       (refreshCommand = new Command(async () =>
                       {
                           var viewModel = BindingContext as NotificationsOverviewViewModel;
                           if (viewModel != null)
                           {
                               await viewModel.Refresh();
                           }
                           // Runs even without a matching view model, so the list always leaves
                           // its refreshing state unless Refresh throws.
                           NotificationsListView.EndRefresh();
                       }
                           , () => true));
            }
        }

        private void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var vm = BindingContext as NotificationsOverviewViewModel;
            var notification = e.Item as Notification;
            // An item that is not a Notification is passed as null; when no view model is bound,
            // nothing happens.
            vm?.OpenNotificationCommand.Execute(notification);
        }
    }
}
