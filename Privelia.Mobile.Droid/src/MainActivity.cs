/*
 * Starts the app on Android. Once the activity is created, Xamarin.Forms is initialized, and the
 * platform services, connectors, repositories, services and view models are registered in one
 * XLabs SimpleContainer. That container becomes the global Resolver before the Forms App is
 * loaded. Services go through RegisterSingle, which hands out one lazily built instance per
 * interface, while view models and the HTTP handler are registered by type. Results of activities
 * started by this one are passed to the in-app purchase service taken from the same resolver.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Privelia.Mobile.Connectors;
using Privelia.Mobile.Connectors.Configuration;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Data;
using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Droid.Services;
using Privelia.Mobile.Forms;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Forms.ViewModels.Menu;
using Privelia.Mobile.Forms.ViewModels.Notifications;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using Privelia.Mobile.Repository;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Ioc;
using XLabs.Platform.Device;

namespace Privelia.Mobile.Droid
{
	/// <summary>
	/// The app's start: sets up Xamarin.Forms and the services, and shows the app.
	/// </summary>
	[Activity(Label = "Privelia", Icon = "@drawable/icon", Theme = "@style/Theme.Privelia", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : FormsApplicationActivity
	{
		/// <summary>
		/// Initializes Xamarin.Forms, registers the services and loads the app.
		/// </summary>
		/// <param name="bundle">The saved state.</param>
		protected override void OnCreate(Bundle bundle)
		{
			// Android requires the base OnCreate to run before the activity does any setup of its
			// own.
			base.OnCreate(bundle);

			// Forms is initialized first, and the resolver is set before App is constructed, so
			// anything App resolves during construction is already registered.
			global::Xamarin.Forms.Forms.Init(this, bundle);
			RegisterServices();

			LoadApplication(new App());
		}

		/// <summary>
		/// Hands the answer of the store's purchase screen to the purchase service.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Resolving goes through the Lazy set up in RegisterSingle, so this is the same
			// purchase service the rest of the app uses, built now if nothing has asked for it
			// yet. If another implementation is registered, the cast gives null and the result is
			// dropped.
			var purchaseService = Resolver.Resolve<IPurchaseService>() as InAppPurchaseService;
			if (purchaseService != null)
			{
				purchaseService.HandleActivityResult(requestCode, resultCode, data);
			}
		}

		private static void RegisterServices()
		{
			var container = new SimpleContainer();

			// Platform services
			container.Register<IDevice>(AndroidDevice.CurrentDevice);
			// Singletons are built on first resolve, not here, so one may depend on another
			// registered further down, as long as nothing resolves it before this method ends.
			RegisterSingle<ILocalFileService, LocalFileService>(container);
			RegisterSingle<ILocalSoundService, LocalSoundService>(container);
			RegisterSingle<ILocalAccountCacheService, LocalAccountCacheService>(container);
			RegisterSingle<IEnvironmentService, EnvironmentService>(container);
			RegisterSingle<IPushNotificationService, PushNotificationService>(container);
			RegisterSingle<IPurchaseService, InAppPurchaseService>(container);
			container.Register<IHttpProgressMessageHandler, HttpProgressMessageHandler>();

			// Connectors
			RegisterSingle<IServiceConfiguration, ProductionConfiguration>(container);
			// Unlike the lines around it, this resolves IServiceConfiguration at once, so that
			// registration must stay above it. The factory ignores its argument and builds a new
			// HttpProgressMessageHandler directly each time it is called.
			container.Register<IConnectorClient>(new ConnectorClient(container.Resolve<IServiceConfiguration>(), connection => new HttpProgressMessageHandler()));
			RegisterSingle<IAccountConnector, AccountConnector>(container);
			RegisterSingle<IChatConnector, ChatConnector>(container);
			RegisterSingle<ILocationConnector, LocationConnector>(container);
			RegisterSingle<INotificationConnector, NotificationConnector>(container);
			RegisterSingle<IPersonalProfileConnector, PersonalProfileConnector>(container);
			RegisterSingle<IProfileConnector, ProfileConnector>(container);
			RegisterSingle<IPurchaseItemConnector, PurchaseItemConnector>(container);

			// Database and repositories
			RegisterSingle<IUnitOfWork, UnitOfWork>(container);
			RegisterSingle<IChatRepository, ChatRepository>(container);
			RegisterSingle<ILogRepository, LogRepository>(container);
			RegisterSingle<INotificationRepository, NotificationRepository>(container);
			RegisterSingle<IPersonalProfileRepository, PersonalProfileRepository>(container);
			RegisterSingle<IProfileRepository, ProfileRepository>(container);
			RegisterSingle<IPurchaseItemRepository, PurchaseItemRepository>(container);
			RegisterSingle<IVideoScenesRepository, VideoScenesRepository>(container);

			// Services
			RegisterSingle<IAccountService, AccountService>(container);
			RegisterSingle<IChatService, ChatService>(container);
			RegisterSingle<ILocationService, LocationService>(container);
			RegisterSingle<ILogService, LogService>(container);
			RegisterSingle<INotificationService, NotificationService>(container);
			RegisterSingle<IPersonalProfileService, PersonalProfileService>(container);
			RegisterSingle<IProfileService, ProfileService>(container);

			// View models: a new one for each page
			container.Register<AppStartViewModel, AppStartViewModel>();
			// These view models are registered as themselves and not through RegisterSingle, so no
			// Lazy keeps a shared instance of them.
			container.Register<LoginViewModel, LoginViewModel>();
			container.Register<SignupViewModel, SignupViewModel>();
			container.Register<ResetPasswordViewModel, ResetPasswordViewModel>();
			container.Register<ChangePasswordViewModel, ChangePasswordViewModel>();
			container.Register<InstructionViewModel, InstructionViewModel>();
			container.Register<PersonalProfileViewModel, PersonalProfileViewModel>();
			container.Register<PersonalProfileVideoViewModel, PersonalProfileVideoViewModel>();
			container.Register<SceneEditViewModel, SceneEditViewModel>();
			container.Register<SceneRecordViewModel, SceneRecordViewModel>();
			container.Register<VideoPreviewViewModel, VideoPreviewViewModel>();
			container.Register<VideoInstructionViewModel, VideoInstructionViewModel>();
			container.Register<DatingViewModel, DatingViewModel>();
			container.Register<ChatOverviewViewModel, ChatOverviewViewModel>();
			container.Register<MainMenuViewModel, MainMenuViewModel>();
			container.Register<AccountMenuViewModel, AccountMenuViewModel>();
			container.Register<ContactMenuViewModel, ContactMenuViewModel>();
			container.Register<ChatViewModel, ChatViewModel>();
			container.Register<ProfileViewModel, ProfileViewModel>();
			container.Register<NotificationsOverviewViewModel, NotificationsOverviewViewModel>();
			container.Register<LogsOverviewViewModel, LogsOverviewViewModel>();
			container.Register<LogsViewModel, LogsViewModel>();
			container.Register<PurchaseItemsViewModel, PurchaseItemsViewModel>();
			container.Register<SettingsViewModel, SettingsViewModel>();
			container.Register<GeneralFeedbackViewModel, GeneralFeedbackViewModel>();
			container.Register<BugFeedbackViewModel, BugFeedbackViewModel>();

			// From here on, Resolver.Resolve, as used in OnActivityResult, reads from this
			// container; it is set only after every registration above.
			Resolver.SetResolver(container.GetResolver());
		}

		/// <summary>
		/// Registers one instance of the implementation, created with its dependencies when it is first resolved.
		/// </summary>
		private static void RegisterSingle<TService, TImplementation>(SimpleContainer container)
			where TService : class
			where TImplementation : class, TService
		{
			// The implementation is registered as itself so the container can build it with its
			// constructor dependencies. The Lazy keeps the first instance built and returns it on
			// every later resolve of TService. For example, resolving IChatService twice yields
			// one ChatService, made on the first call. Lazy's default thread-safe mode builds it
			// at most once, even if two first resolves race.
			container.Register<TImplementation, TImplementation>();
			var instance = new Lazy<TService>(() => container.Resolve<TImplementation>());
			container.Register<TService>(resolver => instance.Value);
		}
	}
}
