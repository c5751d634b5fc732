/*
 * Wraps one entity in a service response. The constructor that takes another response copies only
 * its error message, so any failed response can be rewrapped with Entity left at its default.
 */
namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// A service response carrying one entity.
    /// </summary>
    public class EntityResponse<T> : ServiceResponse
    {
        public EntityResponse()
        {
        }

        public EntityResponse(T entity)
        {
            this.Entity = entity;
        }

        public EntityResponse(string errorMessage) : base(errorMessage)
        {
        }

        public EntityResponse(ServiceResponse response) : base(response.ErrorMessage)
        {
        }

        public T Entity { get; set; }
    }
}
