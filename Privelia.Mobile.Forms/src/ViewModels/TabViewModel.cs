/*
 * Shared state for tab screens: the selected tab index set at construction, a colour per tab
 * derived from it, navigation commands assigned from outside and the app's profile status. While
 * the screen is visible, it listens for the app's BatchMessageChanged message and re-announces
 * ProfileStatus.
 */
using System;
using Privelia.Mobile.Forms.Views.Detail;
using Privelia.Service.Domain.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public class TabViewModel : NavigationViewModel
    {
        private Command loadDatingPageCommand;
        private Command loadMenuPageCommand;
        private Command loadChatPageCommand;
        private bool showTopBar;
        

        public TabViewModel(int selectedTabIndex)  
        {
            this.SelectedTabIndex = selectedTabIndex;
        }


        public override void OnDisappearing()
        {
            // Unsubscribing before the base handler stops callbacks to a screen that is going
            // away; it pairs with the subscription made in OnAppearing.
            MessagingCenter.Unsubscribe<App>(this, "BatchMessageChanged");
            base.OnDisappearing();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<App>(this, "BatchMessageChanged", this.BatchMessageChangedCallBack);
        }

        public int SelectedTabIndex { get; private set; }

        /// <summary>
        /// A tab's colour is DarkColor when it matches SelectedTabIndex and DefaultColor otherwise;
        /// for example, with (int)TabType.Chat, SecondTabColor is dark and the other two are
        /// default. No change notice is raised for these, as the index is only assigned in the
        /// constructor.
        /// </summary>
        public Color FirstTabColor { get { return this.GetColor(this.SelectedTabIndex == (int)TabType.Dating); } }
        
        public Color SecondTabColor { get { return this.GetColor(this.SelectedTabIndex == (int)TabType.Chat); } }

        public Color ThirdTabColor { get { return this.GetColor(this.SelectedTabIndex == (int)TabType.Menu); } }
        
        private void BatchMessageChangedCallBack(App app)
        {
            this.NotifyPropertyChanged("ProfileStatus");
        }

        /// <summary>
        /// The status is read from the app each time, so the notification raised by the callback is
        /// what makes bindings pick up a new status.
        /// </summary>
        public ProfileStatusDto ProfileStatus { get { return App.CurrentApp.ProfileStatus; } }

        public bool ShowTopBar
        {
            get
            {
                return this.showTopBar;
            }

            set { this.SetProperty(ref this.showTopBar, value); }
        }

        public Command LoadDatingPageCommand
        {
            get { return this.loadDatingPageCommand; }
            set { this.SetProperty(ref this.loadDatingPageCommand, value); }
        }

        public Command LoadChatPageCommand
        {
            get
            {
                return this.loadChatPageCommand;
            }
            set { this.SetProperty(ref this.loadChatPageCommand, value); }
        }

        public Command LoadMenuPageCommand
        {
            get
            {
                return this.loadMenuPageCommand;
            }
            set { this.SetProperty(ref this.loadMenuPageCommand, value); }
        }

        private Color GetColor(bool selected)
        {
            if (!selected)
            {
                return (Color)Application.Current.Resources["DefaultColor"];
            }

            return (Color)Application.Current.Resources["DarkColor"];
        }
    }
}
