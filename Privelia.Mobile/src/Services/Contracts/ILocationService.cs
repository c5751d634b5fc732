/*
 * Has the same AddLocation signature and ServiceResponse result as ILocationConnector.
 */
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using System.Threading.Tasks;

namespace Privelia.Mobile.Services.Contracts
{
	public interface ILocationService
	{
		Task<ServiceResponse> AddLocation(AddLocationRequest addLocationRequest);
	}
}
