namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// The location of the user.
    /// </summary>
    public class AddLocationRequest
    {
    }
}
