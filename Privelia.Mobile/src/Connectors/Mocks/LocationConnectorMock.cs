/*
 * Stands in for the location connector: it discards each added location and returns a new default
 * ServiceResponse at once, without any network call.
 */
namespace Privelia.Mobile.Connectors.Mocks
{
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Service.Domain;
    using Privelia.Service.Domain.Messages;

    [Preserve(Conditional = false)]
    public class LocationConnectorMock : ILocationConnector
    {
        public Task<ServiceResponse> AddLocation(AddLocationRequest addLocationRequest)
        {
            return Task.FromResult<ServiceResponse>(new ServiceResponse());
        }
    }
}
