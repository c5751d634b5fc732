/*
 * Carousel of instruction pages, titled from resources and showing the app version from the
 * resolved environment service. When the binding context becomes an InstructionViewModel, a slogan
 * page is appended. Reaching the last page asks that view model for the next page. Every
 * appearance resets the carousel to the first page.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Services.Contracts;
using XLabs.Ioc;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages
{
    public partial class InstructionPageCarousel : CarouselPage
    {
        public InstructionPageCarousel()
        {
            InitializeComponent();

            Title = AppResources.InstructionMenuItem;

            var envService = Resolver.Resolve<IEnvironmentService>();
            AppVersion.Text = envService.VersionString();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Make sure we always show the first page
            CurrentPage = Children[0];
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is InstructionViewModel)
            {
                // Each change to an InstructionViewModel context appends another slogan page, so
                // the last child is normally this page.
                Children.Add(new GradientContentPage { Content = new Slogan() });
            }
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            // Children[Count - 1] assumes at least one child exists. The request to move on fires
            // only when the last child is selected.
            if (CurrentPage == Children[Children.Count - 1])
            {
                if (BindingContext is InstructionViewModel)
                {
                    var ivm = BindingContext as InstructionViewModel;
                    ivm.ShowNextPage();
                }
            }
        }
    }
}
