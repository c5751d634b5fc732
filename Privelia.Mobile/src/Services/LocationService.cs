/*
 * Passes a location request straight to the location connector and returns the connector's task
 * unchanged, so any error response or exception comes from the connector.
 */
using System.Threading.Tasks;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Services
{
    /// <summary>
    /// Sends the device's location to the service.
    /// </summary>
    [Preserve(Conditional = false)]
    public class LocationService : ILocationService
    {
        private readonly ILocationConnector locationConnector;

        public LocationService(ILocationConnector locationConnector)
        {
            this.locationConnector = locationConnector;
        }

        /// <summary>
        /// The task is returned without awaiting, and no state is kept between calls.
        /// </summary>
        public Task<ServiceResponse> AddLocation(AddLocationRequest addLocationRequest)
        {
            return this.locationConnector.AddLocation(addLocationRequest);
        }
    }
}
