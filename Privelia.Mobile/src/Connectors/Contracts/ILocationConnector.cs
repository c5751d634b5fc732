/*
 * Declares the one call that sends an AddLocationRequest and returns its ServiceResponse.
 */
using Privelia.Service.Domain.Messages;
using System.Threading.Tasks;

namespace Privelia.Mobile.Connectors.Contracts
{
	public interface ILocationConnector
	{
		Task<ServiceResponse> AddLocation(AddLocationRequest addLocationRequest);
	}
}
