using System.Threading;
using System.Threading.Tasks;
using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using SQLite.Net.Async;

namespace Privelia.Mobile.Data
{
	/// <summary>
	/// The local database: its tables and the connection the repositories share.
	/// </summary>
	[Preserve(Conditional = false)]
	public class UnitOfWork : IUnitOfWork
	{
		public UnitOfWork(IEnvironmentService environmentService)
		{
			// One connection for this unit of work, which every repository sharing it uses.
			this.CurrentConnection = new SQLiteAsyncConnection(environmentService.GetConnectionWithLock());
		}

		public SQLiteAsyncConnection CurrentConnection { get; private set; }

		/// <summary>
		/// Creates the tables that do not exist yet.
		/// </summary>
		public async Task Initialize(CancellationToken token = default(CancellationToken))
		{
			// The tables are split over two calls. A new table must be added to one of these lists
			// and to DeleteLocalData. Existing tables are left as they are, so running this again
			// is harmless.
			await CurrentConnection.CreateTablesAsync<Chat, ChatProfile, LogItem, Notification, Opinion>();
			await CurrentConnection.CreateTablesAsync<PersonalProfile, Profile, PurchaseItem, VideoScene>();
		}

		/// <summary>
		/// Deletes the rows of every table.
		/// </summary>
		public async Task DeleteLocalData(CancellationToken token = default(CancellationToken))
		{
			// One transaction, so a failure leaves every table as it was instead of partly
			// cleared. The tables stay; only their rows go.
			await CurrentConnection.RunInTransactionAsync(connection =>
				{
					connection.DeleteAll<Chat>();
					connection.DeleteAll<ChatProfile>();
					connection.DeleteAll<LogItem>();
					connection.DeleteAll<Notification>();
					connection.DeleteAll<Opinion>();
					connection.DeleteAll<PersonalProfile>();
					connection.DeleteAll<Profile>();
					connection.DeleteAll<PurchaseItem>();
					connection.DeleteAll<VideoScene>();
				});
		}
	}
}
