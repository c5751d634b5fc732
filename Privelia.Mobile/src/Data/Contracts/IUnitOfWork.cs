/*
 * Exposes the local SQLite database: initializing it, deleting its local data and the current
 * async connection. Both tasks take an optional cancellation token that defaults to none.
 */
using System.Threading;
using System.Threading.Tasks;
using SQLite.Net.Async;

namespace Privelia.Mobile.Data.Contracts
{
	public interface IUnitOfWork
	{
		System.Threading.Tasks.Task DeleteLocalData(CancellationToken token = default(CancellationToken));
		Task Initialize(CancellationToken token = default(CancellationToken));
		SQLiteAsyncConnection CurrentConnection { get; }
	}
}
