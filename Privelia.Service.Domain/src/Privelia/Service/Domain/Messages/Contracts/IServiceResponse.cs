/*
 * A read-only contract that pairs a success flag with an error message string.
 */
namespace Privelia.Service.Domain.Messages.Contracts
{
    public interface IServiceResponse
    {
        bool Succeeded { get; }

        string ErrorMessage { get; }
    }
}
