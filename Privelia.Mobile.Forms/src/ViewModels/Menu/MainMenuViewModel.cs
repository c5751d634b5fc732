/*
 * Builds the main menu as seven named entries, each holding an async LoadPage delegate that
 * navigates when invoked. Five entries push by view-model type and two push newly constructed
 * pages. The settings entry also passes a setup callback that shares this menu's alert handler.
 */
using Xamarin.Forms;
using Privelia.Mobile.Forms.Pages;
using Privelia.Mobile.Forms.Pages.Disclaimer;
using Privelia.Mobile.Forms.Pages.Settings;
using Privelia.Mobile.Forms.ViewModels.Notifications;

namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    public class MainMenuViewModel : MenuViewModel
    {
        public override string Title => Resources.AppResources.MainMenuPageTitle;

        /// <summary>
        /// Entries go into MenuItems in this order. The lambdas only capture the navigation calls,
        /// so nothing is pushed until some LoadPage is invoked.
        /// </summary>
        protected override void CreateMenuItems()
        {
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.ProfileMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync<AccountMenuViewModel>(); }
                });
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.BuyPriveliaMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync<PurchaseItemsViewModel>(); }

                });
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.NotificationsMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync<NotificationsOverviewViewModel>(); }
                });
            // Each invocation builds a new carousel, so no page state carries over between visits.
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.InstructionMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync(new InstructionPageCarousel()); }
                });
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.SettingsLabel,
                    LoadPage = async () => { await Navigation.PushAsync<SettingsViewModel>(PrepareSettings); }
                });
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.ContactMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync<ContactMenuViewModel>(); }
                });
            MenuItems.Add(
                new MenuItem
                {
                    Name = Resources.AppResources.ConditionsMenuItem,
                    LoadPage = async () => { await Navigation.PushAsync(new DisclaimerPage()); }
                });
        }

        /// <summary>
        /// Passed to PushAsync as the settings setup callback. It assigns this menu's AlertHandler
        /// to the settings model so both raise alerts through the same handler.
        /// </summary>
        private void PrepareSettings(SettingsViewModel model, Page page)
        {
            model.AlertHandler = AlertHandler;
        }
    }
}
