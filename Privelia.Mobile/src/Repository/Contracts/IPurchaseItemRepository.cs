/*
 * Local store of purchase items, adding a lookup of the items for one profile Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Model;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IPurchaseItemRepository : IRepository<PurchaseItem>, IReadOnlyLocalRepository<PurchaseItem>
	{
		Task<IList<PurchaseItem>> GetPurchaseItemsForProfile(Guid profileId);
	}
}
