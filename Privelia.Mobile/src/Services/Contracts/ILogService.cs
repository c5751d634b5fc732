/*
 * Fetches LogItem entries asynchronously, wrapped in an EntitiesResponse.
 */
using Privelia.Mobile.Model;
using Privelia.Service.Domain.Messages;
using System.Threading.Tasks;

namespace Privelia.Mobile.Services.Contracts
{
	public interface ILogService
	{
		Task<EntitiesResponse<LogItem>> GetLogs ();
	}
}
