/*
 * Reads purchase items from local storage through the shared repository base, adding one query for
 * a single profile's purchases.
 */
using System;
using SQLite.Net.Async;
using System.Threading.Tasks;
using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using Privelia.Service.Domain;

namespace Privelia.Mobile.Repository
{
	[Preserve]
	public class PurchaseItemRepository : Repository<PurchaseItem>, IPurchaseItemRepository
	{
		public PurchaseItemRepository (IUnitOfWork unitOfWork)
			: base(unitOfWork)
		{
		}

		public async Task<IList<PurchaseItem>> GetPurchaseItemsForProfile(Guid profileId) {
			// Filters on ProfileId in the query and sorts newest PurchaseDate first; a profile
			// with no purchases yields an empty list.
			var result = await Connection.Table<PurchaseItem>().Where(x => x.ProfileId == profileId).OrderByDescending(x => x.PurchaseDate).ToListAsync();

			return result;
		}
	}
}
