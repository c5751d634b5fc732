namespace Privelia.Mobile.Forms.Pages
{
    using System.Globalization;
    using Privelia.Mobile.Forms.Converters;
    using Privelia.Mobile.Forms.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Base of the app's pages: hands its navigation and alerts to its view model and tells it when it appears.
    /// </summary>
    public class BaseView : ContentPage, IAlertHandler
    {
        /// <summary>
        /// Becomes true after the first OnAppearing, so a tab's view model misses only that first
        /// call.
        /// </summary>
        private bool appeared;

        /// <summary>
        /// Gives a view model set as binding context this page's navigation and alerts.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var viewModel = this.BindingContext as NavigationViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Filled only when missing, so a view model that already has navigation or an alert
            // handler keeps it when bound to another page.
            if (viewModel.Navigation == null)
            {
                viewModel.Navigation = (ViewModelNavigation)new NavigationConverter().ConvertBack(
                    this.Navigation, typeof(ViewModelNavigation), null, CultureInfo.CurrentCulture);
            }

            if (viewModel.AlertHandler == null)
            {
                viewModel.AlertHandler = this;
            }
        }

        /// <summary>
        /// Tells the view model that its page appears; a tab's view model, which the main tab page tells itself when it
        /// sets the tab, only when the page appears again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Any context that is no TabViewModel is told on every appearance, including the
            // first.
            if (this.appeared || !(this.BindingContext is TabViewModel))
            {
                (this.BindingContext as ViewModel)?.OnAppearing();
            }

            this.appeared = true;
        }

        /// <summary>
        /// Tells the view model that its page disappears.
        /// </summary>
        protected override void OnDisappearing()
        {
            (this.BindingContext as ViewModel)?.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
