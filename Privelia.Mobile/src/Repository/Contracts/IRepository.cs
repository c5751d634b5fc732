/*
 * Adds async writes to the read side. RunInTransaction hands its action an ITransactionRepository
 * whose synchronous members work within one transaction.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace Privelia.Mobile.Repository.Contracts
{
	public interface IRepository<T> : IReadOnlyLocalRepository<T> where T : class, ILocalEntity, new()
	{
		Task AddEntity (T entity);
		Task UpdateEntity (T entity);
		Task SetDirtyFalse(IEnumerable<T> entities);
		Task SetDirtyFalse(T entity);
		Task DeleteEntity (T entity);
		Task RunInTransaction(Action<ITransactionRepository<T>> action);
		Task DeleteAll ();
	}
}
