/*
 * Sends a new location to the service through the injected connector client and reports the
 * outcome as a service response rather than an exception. A lost connection maps to the
 * no-connectivity message and any other failure to the generic error message, and each is logged
 * first.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Privelia.Mobile.Exceptions;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;
using Privelia.Service.Domain.Model;
using Privelia.Mobile.Connectors.Contracts;
using Privelia.Mobile.GlobalResources;

namespace Privelia.Mobile.Connectors
{
    /// <summary>
    /// Location Connector
    /// </summary>
    [Preserve]
    public class LocationConnector : ILocationConnector
    {
        readonly IConnectorClient client;

        public LocationConnector(IConnectorClient client)
        {
            this.client = client;
        }

        public async Task<ServiceResponse> AddLocation(AddLocationRequest addLocationRequest)
        {
            try
            {
                // The caller's request goes unchanged to the create route; this class checks none
                // of its fields.
                ServiceResponse result = await client.InvokeApiAsync<AddLocationRequest, ServiceResponse>("location/create", addLocationRequest);
                return result;
            }
            catch (NoInternetConnectionException ex)
            {
                // This branch passes the exception to the logger as well as the message.
                Logger.Current.Error("AddLocation No internet connectivity", ex);
                return new ServiceResponse(ErrorMessages.NoInternetConnectivity);
            }
            catch (Exception ex)
            {
                Logger.Current.Error("AddLocation failed", ex);
                return new ServiceResponse(ErrorMessages.Something_went_wrong);
            }
        }
    }
}
