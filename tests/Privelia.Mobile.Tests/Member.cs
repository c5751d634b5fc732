namespace Privelia.Mobile.Tests
{
    using System;
    using Privelia.Mobile.Connectors;
    using Privelia.Mobile.Repository;
    using Privelia.Mobile.Services;

    /// <summary>
    /// The app of one user, composed as the app composes it: its own database, device, connector client and services.
    /// </summary>
    public sealed class Member : IDisposable
    {
        public Member()
        {
            // The database comes first: the device is built on it, and every repository takes its
            // unit of work.
            this.Database = new LocalDatabase();
            this.Device = new TestDevice(this.Database);
            var unitOfWork = this.Database.UnitOfWork;
            // The client comes from the device, so all of one member's connectors share one client
            // and its login.
            this.Accounts = new AccountService(new AccountConnector(this.Client, this.Device), this.Device, unitOfWork);
            this.Profile = new PersonalProfileService(new PersonalProfileConnector(this.Client, this.Device), new PersonalProfileRepository(unitOfWork), new VideoScenesRepository(unitOfWork));
            // Dating and Chats each get their own ChatRepository over the same unit of work.
            this.Dating = new ProfileService(new ProfileConnector(this.Client), new ProfileRepository(unitOfWork), new ChatRepository(unitOfWork));
            this.Chats = new ChatService(new ChatConnector(this.Client), new ChatRepository(unitOfWork));
        }

        public LocalDatabase Database { get; private set; }

        public TestDevice Device { get; private set; }

        public ConnectorClient Client
        {
            get { return this.Device.ConnectorClient; }
        }

        public AccountService Accounts { get; private set; }

        public PersonalProfileService Profile { get; private set; }

        public ProfileService Dating { get; private set; }

        public ChatService Chats { get; private set; }

        /// <summary>
        /// Gets or sets the id of the member's profile once the service made it.
        /// </summary>
        public Guid ProfileId { get; set; }

        public void Dispose()
        {
            // Logs out before the database is closed and deleted.
            this.Client.Logout();
            this.Database.Dispose();
        }
    }
}
