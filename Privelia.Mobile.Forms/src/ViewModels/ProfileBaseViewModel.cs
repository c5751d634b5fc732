/*
 * Shared wizard navigation for the profile steps, branching on the view model's runtime type.
 * Forward goes from Instruction to PersonalProfile to PersonalProfileVideo, each pushed modally.
 * Leaving the video step, or any other subclass, replaces the application's main page with a tab
 * page. Backward pops the current modal and, if the expected previous step is not beneath it,
 * pushes or installs that step, replacing the main page when the pop fails. Subclasses expose
 * these through the abstract SaveChangesCommand and CancelCommand.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Factories;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Forms.ViewModels.Menu;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.ViewModels
{
    public abstract class ProfileBaseViewModel : NavigationViewModel, IProfileBaseViewModel
    {
        /// <summary>
        /// Only the first two branches return the push task; the others queue the main-page swap on
        /// the UI thread and return a completed task, so awaiting this does not wait for the swap.
        /// </summary>
        public Task ShowNextPage()
        {
            // From InstructionViewModel we always go to PersonalProfileViewModel
            if (this is InstructionViewModel)
            {
                return Navigation.PushModalAsync(App.GetWizardPage<PersonalProfileViewModel>());
            }

            // From PersonalProfileViewModel we always go to PersonalProfileVideoViewModel
            if (this is PersonalProfileViewModel)
            {
                return Navigation.PushModalAsync(App.GetWizardPage<PersonalProfileVideoViewModel>());
            }

            // From PersonalProfileVideoViewModel either go to Dating or MainMenu depending on video status
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    try
                    {
                        if (this is PersonalProfileVideoViewModel)
                        {
                            // An accepted profile video leads to the dating tab page, created with
                            // an extra true argument; otherwise the user goes to the main menu.
                            if (App.CurrentApp.ProfileStatus.IsProfileVideoAccepted)
                            {
                                Application.Current.MainPage = new Pages.NavigationPage(
                                    (Pages.MainTabPage)ViewFactory.CreatePage<DatingViewModel>(null, true));
                            }
                            else
                            {
                                Application.Current.MainPage = new Pages.NavigationPage(
                                    (Pages.MainTabPage)ViewFactory.CreatePage<MainMenuViewModel>(null));
                            }
                        }
                        else
                        {
                            Application.Current.MainPage = new Pages.NavigationPage(
                                (Pages.MainTabPage)ViewFactory.CreatePage<MainMenuViewModel>(null));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and swallowed because it arises in the queued
                        // callback, outside any caller's await.
                        Logger.Current.Error(
                            "Could not set mainpage trying to show next page in wizard",
                            ex);
                    }
                });

            return Task.FromResult(0);
        }

        public async Task ShowPreviousPage()
        {
            // Previous from Instruction is always MainMenu (if not current page, then AppStartupPage)
            if (this is InstructionViewModel)
            {
                // If the pop is reported as failed, the start page is installed as the main page
                // instead.
                var success = await Navigation.TryPopModalAsync();
                if (!success)
                {
                    Application.Current.MainPage = ViewFactory.CreatePage<AppStartViewModel>(null);
                }
                return;
            }

            // Previous from PersonalProfile is in the following order:
            // 1: Instruction page
            // 2: Main Menu
            // 3: Default mainpage: Instruction
            if (this is PersonalProfileViewModel)
            {
                // With Instruction directly beneath, popping is enough to show it again.
                if (Navigation.IsPreviousModalPageOfViewModel<InstructionViewModel>())
                {
                    await Navigation.PopModalAsync();
                }
                else
                {
                    // Otherwise the current page is popped and Instruction is pushed in its place;
                    // for example, if this page sits over the main menu, Back pops to the menu and
                    // then opens Instruction over it.
                    var success = await Navigation.TryPopModalAsync();
                    if (success)
                    {
                        await Navigation.PushModalAsync(ViewFactory.CreatePage<InstructionViewModel>(null));
                    }
                    else
                    {
                        // With nothing popped, Instruction becomes the main page rather than a
                        // modal.
                        Application.Current.MainPage = ViewFactory.CreatePage<InstructionViewModel>(null);
                    }
                }
                return;
            }

            // Previous from PersonalProfileVideo is in the following order:
            // 1: PersonalProfile page
            // 2: Main Menu
            // 3: Default mainpage: PersonalProfile
            if (this is PersonalProfileVideoViewModel)
            {
                // Same pattern as the previous branch, with PersonalProfile as the expected step;
                // here the page comes from App.GetWizardPage rather than ViewFactory.
                if (Navigation.IsPreviousModalPageOfViewModel<PersonalProfileViewModel>())
                {
                    await Navigation.PopModalAsync();
                }
                else
                {
                    var success = await Navigation.TryPopModalAsync();
                    if (success)
                    {
                        await Navigation.PushModalAsync(App.GetWizardPage<PersonalProfileViewModel>());
                    }
                    else
                    {
                        Application.Current.MainPage = App.GetWizardPage<PersonalProfileViewModel>();
                    }
                }
                return;
            }

            // Any other subclass just pops, with the start page as the fallback main page when the
            // pop fails.
            var success1 = await Navigation.TryPopModalAsync();
            if (!success1)
            {
                Application.Current.MainPage = ViewFactory.CreatePage<AppStartViewModel>(null);
            }
        }

        public abstract Command SaveChangesCommand { get; }

        public abstract Command CancelCommand { get; }
    }
}
