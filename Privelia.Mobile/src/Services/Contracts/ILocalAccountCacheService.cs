/*
 * Synchronously saves and reads cached AccountDetails, and deletes either one account by user id
 * or all of them.
 */
using Privelia.Mobile.Model;
using System;

namespace Privelia.Mobile.Services.Contracts
{
	public interface ILocalAccountCacheService
	{
		void SaveAccountDetails (AccountDetails details);

		void DeleteAccount (String userId);

		AccountDetails GetCurrentAccountDetails ();

		void DeleteAll ();
	}
}
