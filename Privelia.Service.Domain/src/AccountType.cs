/*
 * Distinguishes two account kinds; by declaration order their values are zero and one.
 */
namespace Privelia.Service.Domain.Model
{
    public enum AccountType
    {
        PriveliaAccount,
        FacebookAccount
    }
}
