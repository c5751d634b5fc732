/*
 * Seven transaction states. The zero value, and so the default of any unset field, is Purchasing.
 */
namespace Privelia.Service.Domain.Model
{
    public enum PaymentTransactionState
    {
        Purchasing,
        
        Purchased,
        
        Failed,

        Deferred,

        Cancelled,

        Error,

        Restored
    }
}
