/*
 * One page switches between dating, chat overview and main menu tabs by replacing its binding
 * context with a view model resolved from the container. The tap handlers guard each switch:
 * tapping the active tab does nothing, dating and chat need a profile status with a valid profile,
 * and the outgoing ViewModel gets OnDisappearing before it is replaced. Setting the context runs
 * OnBindingContextChanged. That method sets the title, toggles the navigation and top bars, calls
 * OnAppearing on the new view model, creates a fresh control and binds the control to the same
 * view model. The optional NavigationPage property is touched only when it is set.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Controls.Chat;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Forms.ViewModels.Menu;
using Privelia.Service.Domain.Model;
using Xamarin.Forms;
using XLabs.Ioc;

namespace Privelia.Mobile.Forms.Pages
{
    public partial class MainTabPage : StackPageWithIndicator
    {
        /// <summary>
        /// Gets or sets the Navigation page.
        /// </summary>
        public NavigationPage NavigationPage { get; set; }

        public MainTabPage()
        {
            InitializeComponent();

            // We handle the navigationbar ourselves
            NavigationPage.SetHasNavigationBar(this, false);

            // Handle events
            tapDating.Tapped += (s, a) =>
                                {
                                    // Returning here keeps the active view model from getting a
                                    // disappearing and appearing cycle for the same tab.
                                    if (BindingContext is DatingViewModel)
                                    {
                                        return;
                                    }

                                    var profileStatus = App.CurrentApp.ProfileStatus;
                                    // A missing profile status is treated like an invalid profile:
                                    // an alert is shown and the tab stays as it is.
                                    if (profileStatus == null
                                        || !profileStatus.HasValidProfile)
                                    {
                                        DisplayAlert(AppResources.OopsTitle,
                                                     AppResources.ProfileVideoNotAccepted,
                                                     AppResources.OkButton);
                                        return;
                                    }

                                    var tab = BindingContext as ViewModel;
                                    // If the current context is not a ViewModel, the tap is
                                    // ignored and no switch happens.
                                    if (tab == null)
                                    {
                                        return;
                                    }

                                    tab.OnDisappearing();
                                    // Assigning the context triggers OnBindingContextChanged,
                                    // which calls OnAppearing and swaps in the dating control.
                                    BindingContext = Resolver.Resolve<DatingViewModel>();
                                };

            tapChat.Tapped += (s, a) =>
                              {
                                  if (BindingContext is ChatOverviewViewModel)
                                  {
                                      return;
                                  }

                                  var profileStatus = App.CurrentApp.ProfileStatus;
                                  if (profileStatus == null
                                      || !profileStatus.HasValidProfile)
                                  {
                                      DisplayAlert(AppResources.OopsTitle,
                                                   AppResources.ProfileVideoNotAccepted,
                                                   AppResources.OkButton);
                                      return;
                                  }

                                  var tab = BindingContext as ViewModel;
                                  if (tab == null)
                                  {
                                      return;
                                  }

                                  tab.OnDisappearing();
                                  BindingContext = Resolver.Resolve<ChatOverviewViewModel>();
                              };

            tapMenu.Tapped += (s, a) =>
                              {
                                  // Unlike dating and chat, the menu needs no profile check.
                                  if (!(BindingContext is MainMenuViewModel))
                                  {
                                      var tab = BindingContext as ViewModel;
                                      if (tab == null)
                                      {
                                          return;
                                      }

                                      tab.OnDisappearing();
                                      BindingContext = Resolver.Resolve<MainMenuViewModel>();
                                  }
                              };
        }

        /// <summary>
        /// Sets the content of the tab page
        /// </summary>
        /// <param name="content">The view that the tab page contains.</param>
        public void SetTabContent(View content)
        {
            // A reference check skips the change notifications when the same view is set again.
            if (TabContent.Content == content)
            {
                return;
            }
            // Changing and changed notifications under the name "Content" surround the swap.
            OnPropertyChanging("Content");
            TabContent.Content = content;
            OnPropertyChanged("Content");
        }

        /// <summary>
        /// Called when [binding context changed].
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Contexts that are not a TabViewModel leave the title, bars and content unchanged.
            var tab = BindingContext as TabViewModel;
            if (tab == null)
            {
                return;
            }

            Title = tab.Title;

            if (BindingContext is DatingViewModel)
            {
                if (NavigationPage != null)
                {
                    NavigationPage.HideNavigationBar();
                }

                // This sets the static navigation-bar flag on this page itself, whether or not the
                // NavigationPage property is set.
                NavigationPage.SetHasNavigationBar(this, false);
                ((DatingViewModel) BindingContext).OnAppearing();

                // The top bar is shown for dating and chat and hidden for the menu, which shows
                // the navigation bar instead.
                ShowTopBar = true;
                SetTabContent(new DatingControl(this));
            }
            else if (BindingContext is ChatOverviewViewModel)
            {
                if (NavigationPage != null)
                {
                    NavigationPage.HideNavigationBar();
                }

                NavigationPage.SetHasNavigationBar(this, false);
                ((ChatOverviewViewModel) BindingContext).OnAppearing();

                ShowTopBar = true;
                SetTabContent(new ChatOverview());
            }
            else if (BindingContext is MenuViewModel)
            {
                if (NavigationPage != null)
                {
                    NavigationPage.ShowNavigationBar();
                }

                NavigationPage.SetHasNavigationBar(this, true);
                ((MenuViewModel) BindingContext).OnAppearing();

                ShowTopBar = false;
                SetTabContent(new MainMenu());
            }

            // The new control shares the page's view model, so the control and the page bind to
            // the same object.
            TabContent.Content.BindingContext = BindingContext;
            if (NavigationPage != null)
            {
                // A layout pass is forced because the navigation bar's visibility may have just
                // changed.
                NavigationPage.ForceLayout();
            }
        }
    }
}
