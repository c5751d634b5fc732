namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Services.Contracts;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the settings page: the app's version and its log.
    /// </summary>
    public class SettingsViewModel : NavigationViewModel
    {
        private readonly IEnvironmentService environmentService;

        private Command showLogsCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsViewModel"/> class.
        /// </summary>
        /// <param name="environmentService">The environment service.</param>
        public SettingsViewModel(IEnvironmentService environmentService)
        {
            this.environmentService = environmentService;
            // The title comes from the localized resources.
            this.Title = AppResources.SettingsLabel;
        }

        /// <summary>
        /// Gets the app's version.
        /// </summary>
        public string AppVersion
        {
            // The version is read from the environment service on every get and is never cached.
            get { return this.environmentService.VersionString(); }
        }

        /// <summary>
        /// Gets the command that opens the app's log items.
        /// </summary>
        public Command ShowLogsCommand
        {
            // Navigation must be assigned before this command runs, because the push goes through
            // it.
            get { return this.showLogsCommand ?? (this.showLogsCommand = new Command(async () => await this.Navigation.PushAsync<LogsOverviewViewModel>())); }
        }
    }
}
