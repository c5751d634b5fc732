/*
 * Keeps account details in the Xamarin.Auth account store under the "privelia" service, with
 * UserId as the username and each field stored as a string property plus a UTC save timestamp.
 * Reading picks the stored account with the newest timestamp and turns its properties back into
 * AccountDetails. The delete methods remove one user's accounts or every account for the service.
 * Each method creates its own store from the Forms context, so the class holds no state between
 * calls.
 */
using System;
using Xamarin.Auth;
using Xamarin.Forms;
using System.Linq;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="ILocalAccountCacheService"/>
	/// </summary>
	public class LocalAccountCacheService : ILocalAccountCacheService
	{
		/// <inheritdoc cref="ILocalAccountCacheService"/>
		public void SaveAccountDetails(AccountDetails details)
		{
			if (details == null)
			{
				throw new ArgumentNullException("details");
			}

			// UserId becomes the account username, which DeleteAccount matches on and
			// GetCurrentAccountDetails returns as UserId.
			if (string.IsNullOrWhiteSpace(details.UserId))
				throw new ArgumentNullException("details", "UserId is null or whitespace");


			var account = new Account(details.UserId);
			account.Properties.Add("id", details.Id.ToString());
			// Null strings are saved as empty, so they read back as empty strings rather than
			// null.
			account.Properties.Add("firstname", (details.FirstName ?? string.Empty));
			account.Properties.Add("lastname", (details.LastName ?? string.Empty));
			account.Properties.Add("emailaddress", (details.EmailAddress ?? string.Empty));
			account.Properties.Add("authenticationtoken", (details.AuthenticationToken ?? string.Empty));
			account.Properties.Add("isfacebookaccount", details.IsFacebookAccount.ToString());
			// The save time is stored as a file time in decimal text. GetCurrentAccountDetails
			// parses it back with DateTime.FromFileTime to find the newest account.
			account.Properties.Add("savedate", DateTime.UtcNow.ToFileTime().ToString());

			// Save the account details to the account store
			AccountStore.Create(global::Xamarin.Forms.Forms.Context).Save(account, "privelia");
		}

		/// <inheritdoc cref="ILocalAccountCacheService"/>
		public void DeleteAccount(string userId)
		{
			var accountStore = Xamarin.Auth.AccountStore.Create(global::Xamarin.Forms.Forms.Context);
			var allstore = accountStore.FindAccountsForService("privelia");

			foreach (var account in allstore)
			{
				// The comparison is ordinal and case-sensitive. Every account with a matching
				// username is deleted, so duplicates are all removed.
				if (account.Username == userId)
				{
					accountStore.Delete(account, "privelia");
				}
			}
		}

		/// <inheritdoc cref="ILocalAccountCacheService"/>
		public void DeleteAll()
		{
			var accountStore = Xamarin.Auth.AccountStore.Create(global::Xamarin.Forms.Forms.Context);
			var allstore = accountStore.FindAccountsForService("privelia");

			foreach (var account in allstore)
			{
				accountStore.Delete(account, "privelia");
			}
		}

		/// <inheritdoc cref="ILocalAccountCacheService"/>
		public AccountDetails GetCurrentAccountDetails()
		{
			var allAccounts = AccountStore.Create(global::Xamarin.Forms.Forms.Context).FindAccountsForService("privelia").ToList();
			Account latest = null;

			foreach (var candidateAccount in allAccounts)
			{
				// The first account seeds latest. A later account replaces it only if its save
				// date is strictly newer, so on a tie the earlier-listed account stays.
				if (latest == null)
				{
					latest = candidateAccount;
				}
				else
				{
					try
					{
						DateTime candidateSaveDate = DateTime.FromFileTime(long.Parse(candidateAccount.Properties["savedate"]));
						DateTime currentSaveDate = DateTime.FromFileTime(long.Parse(latest.Properties["savedate"]));

						if (candidateSaveDate > currentSaveDate)
							latest = candidateAccount;
					}
					catch (Exception ex)
					{
						Logger.Current.Warning("Error occurred while getting save dates: {0}", ex.Message);
					}
				}
			}

			if (latest == null)
				return null;

			// Any missing property, or invalid Guid or bool text, makes the conversion throw. The
			// error is logged and null is returned, the same result as when no account is stored.
			try
			{
				var account = new AccountDetails
				{
					Id = Guid.Parse(latest.Properties["id"]),
					FirstName = latest.Properties["firstname"],
					LastName = latest.Properties["lastname"],
					EmailAddress = latest.Properties["emailaddress"],
					AuthenticationToken = latest.Properties["authenticationtoken"],
					IsFacebookAccount = bool.Parse(latest.Properties["isfacebookaccount"]),
					UserId = latest.Username
				};

				return account;
			}
			catch (Exception ex)
			{
				Logger.Current.Error("Error occurred while converting to account details",ex );
				return null;
			}
		}
	}
}
