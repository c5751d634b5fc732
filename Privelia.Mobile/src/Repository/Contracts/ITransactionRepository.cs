/*
 * Synchronous counterpart of IRepository used inside RunInTransaction, so results come back
 * directly instead of as Tasks. AddOtherEntity takes any ILocalEntity, so one transaction can also
 * write an entity of a type other than T.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Privelia.Mobile.Model;
namespace Privelia.Mobile.Repository.Contracts
{
    public interface ITransactionRepository<T>  where T : class, ILocalEntity, new()
	{
		void AddEntity(T entity);
		void UpdateEntity(T entity);
		void SetDirtyFalse(IEnumerable<T> entities);
		void SetDirtyFalse(T entity);
		void DeleteEntity(T entity);
		T FindEntity(Guid id);
		IList<T> All();
		IList<T> FindEntitiesBy(Expression<Func<T, bool>> clause);
		IList<T> GetDirtyEntities();
		T FindFirstEntityBy(Expression<Func<T, bool>> whereClause);
		void AddOtherEntity(ILocalEntity entity);
		void DeleteAll();
	}
}
