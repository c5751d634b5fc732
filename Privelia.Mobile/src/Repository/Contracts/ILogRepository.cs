using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	/// <summary>
	/// The app's log items in the local database.
	/// </summary>
	public interface ILogRepository : IRepository<LogItem>, IReadOnlyLocalRepository<LogItem>
	{
	}
}
