/*
 * Read side of a local repository. Filters are Expression trees rather than delegates, so an
 * implementation can translate them, for example into SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IReadOnlyLocalRepository<T> : ILocalRepository where T : class, ILocalEntity, new()
		
	{
		Task<T> FindEntity (Guid id);
		Task<IList<T>> FindEntitiesBy (Expression<Func<T, bool>> clause);
		Task<IList<T>> All ();
		Task<IList<T>> GetDirtyEntities ();
		Task<T> FindFirstEntityBy (Expression<Func<T, bool>> whereClause);
	}
}
