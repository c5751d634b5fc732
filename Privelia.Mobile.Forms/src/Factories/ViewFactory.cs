namespace Privelia.Mobile.Forms.Factories
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.Account;
    using Privelia.Mobile.Forms.Pages.Chat;
    using Privelia.Mobile.Forms.Pages.Menu;
    using Privelia.Mobile.Forms.Pages.Notifications;
    using Privelia.Mobile.Forms.Pages.ProfileVideo;
    using Privelia.Mobile.Forms.Pages.Settings;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Forms.ViewModels.Menu;
    using Privelia.Mobile.Forms.ViewModels.Notifications;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Xamarin.Forms;
    using XLabs.Forms.Mvvm;
    using XLabs.Ioc;

    /// <summary>
    /// Creates the page of a view model: resolves the view model, creates its page and binds them.
    /// </summary>
    public static class ViewFactory
    {
        /// <summary>
        /// The page type of each view model (besides those named by a <see cref="ViewTypeAttribute"/>).
        /// </summary>
        private static readonly Dictionary<Type, Type> PageTypes = new Dictionary<Type, Type>
        {
            { typeof(LoginViewModel), typeof(LoginPage) },
            { typeof(SignupViewModel), typeof(SignupPage) },
            { typeof(ResetPasswordViewModel), typeof(ResetPasswordPage) },
            { typeof(ChangePasswordViewModel), typeof(ChangePasswordPage) },
            { typeof(InstructionViewModel), typeof(InstructionPageCarousel) },
            { typeof(PersonalProfileViewModel), typeof(PersonalProfilePage) },
            { typeof(PersonalProfileVideoViewModel), typeof(PersonalProfileVideoPage) },
            { typeof(SceneEditViewModel), typeof(SceneEditPage) },
            { typeof(SceneRecordViewModel), typeof(SceneRecordPage) },
            { typeof(VideoPreviewViewModel), typeof(VideoPreviewPage) },
            { typeof(VideoInstructionViewModel), typeof(VideoInstructionPage) },
            { typeof(DatingViewModel), typeof(MainTabPage) },
            { typeof(ChatOverviewViewModel), typeof(MainTabPage) },
            { typeof(MainMenuViewModel), typeof(MainTabPage) },
            { typeof(AccountMenuViewModel), typeof(MainTabPage) },
            { typeof(ContactMenuViewModel), typeof(MainTabPage) },
            { typeof(ChatViewModel), typeof(ChatPage) },
            { typeof(ProfileViewModel), typeof(ProfilePage) },
            { typeof(NotificationsOverviewViewModel), typeof(NotificationsOverviewPage) },
            { typeof(LogsOverviewViewModel), typeof(LogsOverviewPage) },
            { typeof(LogsViewModel), typeof(LogsPage) },
            { typeof(PurchaseItemsViewModel), typeof(PurchaseItemsPage) },
            { typeof(SettingsViewModel), typeof(SettingsPage) },
            { typeof(GeneralFeedbackViewModel), typeof(FeedbackPage) },
            { typeof(BugFeedbackViewModel), typeof(FeedbackPage) }
        };

        /// <summary>
        /// The pages kept for reuse, by view model type.
        /// </summary>
        private static readonly Dictionary<Type, Page> Cache = new Dictionary<Type, Page>();

        /// <summary>
        /// Creates the page of a view model resolved from the container.
        /// </summary>
        /// <typeparam name="TViewModel">The view model type.</typeparam>
        /// <param name="activateAction">Prepares the view model and its page before they are bound.</param>
        /// <param name="useCache">Whether to reuse the page created before for this view model type.</param>
        /// <returns>The page.</returns>
        public static Page CreatePage<TViewModel>(Action<TViewModel, Page> activateAction = null, bool useCache = false)
            where TViewModel : ViewModel
        {
            Page page;
            // The cache is read only when useCache is set. A call without it always builds a new
            // page and leaves any cached page in place.
            if (useCache && Cache.TryGetValue(typeof(TViewModel), out page))
            {
                // A cached page is not bound again; only activateAction runs, on the view model
                // already bound. The cast fails if that page's BindingContext was replaced by
                // another type.
                activateAction?.Invoke((TViewModel)page.BindingContext, page);
                return page;
            }

            // The view model is resolved before the page is created, so a resolve failure leaves
            // no page behind.
            var viewModel = Resolver.Resolve<TViewModel>();
            // The page type needs a public parameterless constructor, or Activator throws.
            page = (Page)Activator.CreateInstance(GetPageType(typeof(TViewModel)));
            Bind(page, viewModel, activateAction);
            if (useCache)
            {
                // Stored only after binding, so the cache never holds an unbound page. The entry
                // stays until ClearCache.
                Cache[typeof(TViewModel)] = page;
            }

            return page;
        }

        /// <summary>
        /// Creates the page of a view model that already exists.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The page.</returns>
        public static Page CreatePage(ViewModel viewModel)
        {
            // The runtime type is used, so the page follows the concrete view model. A subclass
            // with neither an attribute nor an entry of its own throws.
            var page = (Page)Activator.CreateInstance(GetPageType(viewModel.GetType()));
            Bind<ViewModel>(page, viewModel, null);
            return page;
        }

        /// <summary>
        /// Creates a given page for a view model resolved from the container.
        /// </summary>
        /// <typeparam name="TViewModel">The view model type.</typeparam>
        /// <typeparam name="TPage">The page type.</typeparam>
        /// <returns>The page.</returns>
        public static Page CreatePage<TViewModel, TPage>()
            where TViewModel : ViewModel
            where TPage : Page, new()
        {
            // The page type comes from TPage, not from the attribute or the map, and the page is
            // never cached.
            var page = new TPage();
            Bind<TViewModel>(page, Resolver.Resolve<TViewModel>(), null);
            return page;
        }

        /// <summary>
        /// Forgets the pages kept for reuse (at log off).
        /// </summary>
        public static void ClearCache()
        {
            // Pages already shown are untouched. The next cached call resolves a new view model
            // and builds a new page.
            Cache.Clear();
        }

        private static Type GetPageType(Type viewModelType)
        {
            // A ViewTypeAttribute on the view model overrides the map. The map holds several view
            // models sharing MainTabPage or FeedbackPage.
            var viewType = viewModelType.GetTypeInfo().GetCustomAttribute<ViewTypeAttribute>();
            if (viewType != null)
            {
                return viewType.ViewType;
            }

            Type pageType;
            if (!PageTypes.TryGetValue(viewModelType, out pageType))
            {
                // An unknown view model fails here at once, before it is bound to anything.
                throw new InvalidOperationException("No page is known for " + viewModelType.Name);
            }

            return pageType;
        }

        private static void Bind<TViewModel>(Page page, TViewModel viewModel, Action<TViewModel, Page> activateAction)
            where TViewModel : ViewModel
        {
            var navigationViewModel = viewModel as NavigationViewModel;
            if (navigationViewModel != null)
            {
                // Navigation and the alert handler are set before activateAction, so the action
                // may already navigate. The alert handler is null when the page does not implement
                // IAlertHandler.
                navigationViewModel.Navigation = new ViewModelNavigation(page.Navigation);
                navigationViewModel.AlertHandler = page as IAlertHandler;
            }

            activateAction?.Invoke(viewModel, page);
            // The view model is set as binding context last, so the bindings first see it after
            // activateAction has prepared it.
            page.BindingContext = viewModel;
        }
    }
}
