/*
 * Checks view model rules in the app composed by AppFixture: each test builds a page through
 * ViewFactory, or a view model directly on Unavailable services, drives it through entries,
 * commands, taps or a slider change, and then reads the view model, the page or the recorded
 * alerts. Work that touches pages runs inside UiThread.Invoke. Expected texts are read from
 * AppResources, so the checks follow the resource strings rather than fixed wording.
 */
namespace Privelia.Mobile.Forms.Tests
{
    using System;
    using System.Linq;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Forms.ViewModels.Menu;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository.Contracts;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xunit;

    /// <summary>
    /// The view models' rules that need no device and no service, through their pages where the page takes part.
    /// </summary>
    public class ViewModelRulesTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// One theory case per entry of ViewModelTypes, so every view model registered by the
        /// fixture also gets its page checked.
        /// </summary>
        public static TheoryData<Type> ViewModels()
        {
            var data = new TheoryData<Type>();
            foreach (var type in AppFixture.ViewModelTypes)
            {
                data.Add(type);
            }

            return data;
        }

        [Fact]
        public void LoginIsEnabledOnceEmailAndPasswordAreTyped()
        {
            UiThread.Invoke(() =>
            {
                // The page comes with its view model as BindingContext, so text typed into the
                // named entries reaches the view model through the bindings.
                var page = ViewFactory.CreatePage<LoginViewModel>();
                var login = ((LoginViewModel)page.BindingContext).LoginCommand;

                page.FindByName<Entry>("Email").Text = "anna@example.com";
                // An email alone is not enough; only with both email and password can the command
                // run, and the button's IsEnabled follows it.
                Assert.False(login.CanExecute(null));

                page.FindByName<Entry>("Password").Text = "secret";
                Assert.True(login.CanExecute(null));
                Assert.True(page.FindByName<Button>("LoginButton").IsEnabled);
            });
        }

        [Fact]
        public void SavingAnIncompleteProfileListsWhatIsMissing()
        {
            var alerts = new AlertRecorder();
            // The first name is given; the last name and city are missing, the birth date is 17
            // years back and the description has 76 characters, so four rules fail.
            var viewModel = new PersonalProfileViewModel(
                Unavailable.Of<IPersonalProfileService>(), Unavailable.Of<ILocalAccountCacheService>(), Unavailable.Of<IPushNotificationService>())
            {
                AlertHandler = alerts,
                SelectedProfile = new PersonalProfile { FirstName = "Anna", BirthDate = DateTime.Now.AddYears(-17), Description = new string('x', 76) }
            };

            viewModel.SaveCommand.Execute(null);

            // Single requires exactly one validation alert, so every failed rule must be listed in
            // that one message.
            var alert = alerts.Alerts.Single(a => a.StartsWith(AppResources.ValidationMessageHeader));
            Assert.Contains(AppResources.LastnameRequired, alert);
            Assert.Contains(AppResources.CityRequired, alert);
            Assert.Contains(AppResources.MinimumAgeRequired, alert);
            Assert.Contains(AppResources.DescriptionMaxlength75, alert);
            Assert.DoesNotContain(AppResources.FirstnameRequired, alert);
        }

        [Fact]
        public void ProfileVideoMustLastFrom7To40Seconds()
        {
            var alerts = new AlertRecorder();
            var viewModel = new PersonalProfileVideoViewModel(
                Unavailable.Of<IPersonalProfileService>(), Unavailable.Of<IEnvironmentService>(), Unavailable.Of<ILocalFileService>())
            {
                AlertHandler = alerts
            };

            // Scene 1 spans 0 to 5, only 5 seconds, under the minimum of 7, so saving is refused
            // as too short.
            viewModel.Scene1.VideoScene = new VideoScene { Position = 1, Filename = "scene1.mp4", SelectionEnd = 5 };
            viewModel.SaveAndBackCommand.Execute(null);
            Assert.Contains(AppResources.VideoAlertTitle + ": " + string.Format(AppResources.VideoAlertToShortMessage, 7), alerts.Alerts);

            // Scene 2 adds 38 minus 2, 36 seconds, for 41 in all, over the maximum of 40.
            viewModel.Scene2.VideoScene = new VideoScene { Position = 2, Filename = "scene2.mp4", SelectionStart = 2, SelectionEnd = 38 };
            viewModel.SaveAndBackCommand.Execute(null);
            Assert.Contains(AppResources.VideoAlertTitle + ": " + string.Format(AppResources.VideoAlertToLongMessage, 40), alerts.Alerts);
            Assert.Equal(41, viewModel.TotalSceneTime);
        }

        /// <summary>
        /// Each case gives a slider position with the amount text and the number of likes it must
        /// show: 6 likes at the low end and 100 at the high end.
        /// </summary>
        [Theory]
        [InlineData(0, "\u20AC 2,99", 6)]
        [InlineData(0.5, "\u20AC 25,99", 52)]
        [InlineData(1, "\u20AC 49,99", 100)]
        public void PurchaseAmountGoesFrom6To100Likes(double sliderValue, string amount, int likes)
        {
            var viewModel = new PurchaseItemsViewModel(Unavailable.Of<IPurchaseService>());

            // The handler is called directly with old value 0 and the case's new value, as a
            // ValueChanged from the slider would.
            viewModel.RequestedBuyValueChanged(new ValueChangedEventArgs(0, sliderValue));

            Assert.Equal(amount, viewModel.RequestedAmount);
            Assert.Equal(string.Format(AppResources.NumberOfPrivelia_0_, likes), viewModel.RequestedQuantityFormatted);
        }

        [Fact]
        public void DatingTabNeedsAValidProfile()
        {
            UiThread.Invoke(() =>
            {
                var page = (MainTabPage)ViewFactory.CreatePage<MainMenuViewModel>();
                var tapDating = page.FindByName<TapGestureRecognizer>("tapDating");
                // Any alert already open, such as one raised while the page started, is answered
                // with its first button, so Alert.Current below comes from the tap.
                while (Alert.Current != null)
                {
                    Alert.Current.Answer(Alert.Current.Buttons[0]);
                }

                // Without an accepted profile video the tap keeps the main menu view model and
                // shows the ProfileVideoNotAccepted alert.
                tapDating.SendTapped(page.Content);
                Assert.IsType<MainMenuViewModel>(page.BindingContext);
                Assert.Equal(AppResources.ProfileVideoNotAccepted, Alert.Current.Message);
                Alert.Current.Answer(AppResources.OkButton);

                // With all six status flags true, the same tap swaps the page's BindingContext to
                // the dating view model.
                App.CurrentApp.SetProfileStatus(new LoginResponse
                {
                    Status = new ProfileStatusDto
                    {
                        HasAccount = true, IsAccountVerified = true, HasAgreedToConditions = true,
                        HasProfile = true, HasProfileVideo = true, IsProfileVideoAccepted = true
                    }
                });
                tapDating.SendTapped(page.Content);
                Assert.IsType<DatingViewModel>(page.BindingContext);
            });
        }

        [Theory]
        [MemberData(nameof(ViewModels))]
        public void EachViewModelHasItsPage(Type viewModelType)
        {
            UiThread.Invoke(() =>
            {
                // A ChatViewModel needs its ChatProfile before the page is built, so it is set in
                // the setup callback; any other type goes through the generic CreatePage with one
                // type argument, closed by reflection and given null and false for its two
                // parameters.
                var page = viewModelType == typeof(ChatViewModel)
                    ? ViewFactory.CreatePage<ChatViewModel>((model, p) => model.ChatProfile = new ChatProfile { Id = Guid.NewGuid() })
                    : (Page)typeof(ViewFactory).GetMethods()
                        .Single(m => m.Name == nameof(ViewFactory.CreatePage) && m.IsGenericMethodDefinition && m.GetGenericArguments().Length == 1)
                        .MakeGenericMethod(viewModelType)
                        .Invoke(null, new object[] { null, false });

                Assert.IsType(viewModelType, page.BindingContext);
                // Every bound view model is a NavigationViewModel and must have its Navigation set
                // by the factory.
                Assert.NotNull(((NavigationViewModel)page.BindingContext).Navigation);
            });
        }

        [Fact]
        public void WizardStepsShowInTheWizardPage()
        {
            UiThread.Invoke(() =>
            {
                // The wizard page for a step carries that step's view model as its BindingContext.
                Assert.IsType<PersonalProfileViewModel>(App.GetWizardPage<PersonalProfileViewModel>().BindingContext);
                Assert.IsType<PersonalProfileVideoViewModel>(App.GetWizardPage<PersonalProfileVideoViewModel>().BindingContext);
            });
        }
    }
}
