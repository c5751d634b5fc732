/*
 * Adds a list of entities to a service response. The list constructor leaves the error unset, so
 * Succeeded holds; the error constructor leaves Entities null.
 */
namespace Privelia.Service.Domain.Messages
{
    using System.Collections.Generic;

    /// <summary>
    /// A service response carrying a list of entities.
    /// </summary>
    public class EntitiesResponse<T> : ServiceResponse
    {
        public EntitiesResponse()
        {
        }

        public EntitiesResponse(IEnumerable<T> entities)
        {
            this.Entities = entities;
        }

        public EntitiesResponse(string errorMessage) : base(errorMessage)
        {
        }

        public IEnumerable<T> Entities { get; set; }
    }
}
