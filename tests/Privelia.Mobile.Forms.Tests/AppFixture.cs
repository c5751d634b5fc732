/*
 * Builds the app for the Forms tests: a SimpleContainer gets an AndroidDevice, a proxy for each
 * service and repository contract, and each view model type registered as itself, then becomes the
 * Resolver before an App is made on the UI thread. Unavailable is a DispatchProxy that answers
 * every call from its return type alone: completed tasks, ServiceResponse objects carrying an
 * error, or default values. AlertRecorder stands in for a view model's alert handler and keeps
 * each alert as text. ViewModelTypes also feeds the theory that checks one page per view model.
 */
namespace Privelia.Mobile.Forms.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Chat;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Forms.ViewModels.Menu;
    using Privelia.Mobile.Forms.ViewModels.Notifications;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Privelia.Mobile.Repository.Contracts;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;
    using XLabs.Ioc;
    using XLabs.Platform.Device;

    /// <summary>
    /// Composes the app as MainActivity does: the view models and the device in the container, the app on the UI
    /// thread. The services answer that the service is not available: these tests need no service.
    /// </summary>
    public class AppFixture
    {
        public AppFixture()
        {
            var container = new SimpleContainer();
            container.Register<IDevice>(new AndroidDevice());
            container.Register(Unavailable.Of<IAccountService>());
            container.Register(Unavailable.Of<ILocalAccountCacheService>());
            container.Register(Unavailable.Of<IPushNotificationService>());
            container.Register(Unavailable.Of<IPersonalProfileService>());
            container.Register(Unavailable.Of<IProfileService>());
            container.Register(Unavailable.Of<IChatService>());
            container.Register(Unavailable.Of<INotificationService>());
            container.Register(Unavailable.Of<IPurchaseService>());
            container.Register(Unavailable.Of<ILogService>());
            container.Register(Unavailable.Of<ILocalSoundService>());
            container.Register(Unavailable.Of<ILocalFileService>());
            container.Register(Unavailable.Of<IEnvironmentService>());
            container.Register(Unavailable.Of<IVideoScenesRepository>());
            container.Register(Unavailable.Of<ILogRepository>());
            // The view model type is only known at run time, so reflection picks the Register
            // overload with two type arguments and closes it as Register<T, T>; Single throws if
            // the interface ever has no such overload or more than one.
            foreach (var viewModel in ViewModelTypes)
            {
                typeof(IDependencyContainer).GetMethods()
                    .Single(m => m.Name == "Register" && m.GetGenericArguments().Length == 2)
                    .MakeGenericMethod(viewModel, viewModel)
                    .Invoke(container, null);
            }

            // The resolver is set before the App is made, so whatever is resolved while building
            // it comes from this container.
            Resolver.SetResolver(container);
            UiThread.Invoke(() => new App());
        }

        /// <summary>
        /// Expression-bodied, so each read returns a new array; the same list drives registration
        /// and the page theory.
        /// </summary>
        public static Type[] ViewModelTypes => new[]
        {
            typeof(AppStartViewModel), typeof(LoginViewModel), typeof(SignupViewModel), typeof(ResetPasswordViewModel),
            typeof(InstructionViewModel), typeof(PersonalProfileViewModel), typeof(PersonalProfileVideoViewModel),
            typeof(SceneEditViewModel), typeof(SceneRecordViewModel), typeof(VideoPreviewViewModel), typeof(VideoInstructionViewModel),
            typeof(DatingViewModel), typeof(ChatOverviewViewModel), typeof(ChatViewModel), typeof(ProfileViewModel),
            typeof(MainMenuViewModel), typeof(AccountMenuViewModel), typeof(ContactMenuViewModel), typeof(ChangePasswordViewModel),
            typeof(GeneralFeedbackViewModel), typeof(BugFeedbackViewModel), typeof(SettingsViewModel),
            typeof(NotificationsOverviewViewModel), typeof(PurchaseItemsViewModel), typeof(LogsOverviewViewModel), typeof(LogsViewModel)
        };
    }

    /// <summary>
    /// A service that is not available: every call answers with a failed response.
    /// </summary>
    public class Unavailable : DispatchProxy
    {
        /// <summary>
        /// Create&lt;T, Unavailable&gt; returns an object implementing T whose every call reaches
        /// Invoke below; DispatchProxy requires T to be an interface.
        /// </summary>
        public static T Of<T>() where T : class
        {
            return Create<T, Unavailable>();
        }

        /// <summary>
        /// The answer depends only on the return type; the method and its arguments are otherwise
        /// ignored.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var type = targetMethod.ReturnType;
            // A plain Task answers as already completed, so awaiting it finishes at once.
            if (type == typeof(Task))
            {
                return Task.CompletedTask;
            }

            // For Task<T> the failed T is built, then wrapped by Task.FromResult<T>, closed by
            // reflection because T is only known at run time; a method returning a task of some
            // ServiceResponse type thus gets a completed task whose response has ErrorMessage "Not
            // available".
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var result = Failed(type.GetGenericArguments()[0]);
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, new[] { result });
            }

            return Failed(type);
        }

        /// <summary>
        /// A ServiceResponse type, or any type derived from it, is made through its public
        /// parameterless constructor, which Activator needs, and gets an error message; other value
        /// types get their default, such as 0 or false, and reference types get null.
        /// </summary>
        private static object Failed(Type type)
        {
            if (typeof(ServiceResponse).IsAssignableFrom(type))
            {
                var response = (ServiceResponse)Activator.CreateInstance(type);
                response.ErrorMessage = "Not available";
                return response;
            }

            // typeof(void) counts as a value type and has no instance, so it is excluded and a
            // void method receives null.
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>
    /// Keeps the alerts a view model shows.
    /// </summary>
    public class AlertRecorder : IAlertHandler
    {
        /// <summary>
        /// Each entry reads "title: message".
        /// </summary>
        public List<string> Alerts { get; } = new List<string>();

        public Task DisplayAlert(string title, string message, string cancel)
        {
            // The lock keeps adds from concurrent calls from colliding in the list.
            lock (this.Alerts)
            {
                this.Alerts.Add(title + ": " + message);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Two-button alerts are recorded the same way and answer false, as if the cancel button
        /// were chosen.
        /// </summary>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            this.DisplayAlert(title, message, cancel);
            return Task.FromResult(false);
        }

        /// <summary>
        /// Action sheets record nothing and answer with the cancel text.
        /// </summary>
        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return Task.FromResult(cancel);
        }
    }
}
