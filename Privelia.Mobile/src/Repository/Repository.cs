/*
 * Adds writes to the read-only repository over the same async connection. Add and update set
 * IsDirty before writing, so every saved change stays marked until SetDirtyFalse clears the flag
 * and stores the row again; GetDirtyEntities reads that flag back. RunInTransaction hands work to
 * a synchronous TransactionRepository inside one database transaction.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite.Net.Async;
using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Repository.Contracts;
using SQLite.Net;
using System.Linq.Expressions;

namespace Privelia.Mobile.Repository
{
    public abstract class Repository<T> : ReadOnlyLocalRepository<T>, IRepository<T> where T : class, ILocalEntity, new()
    {
        protected Repository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        public Task AddEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            entity.IsDirty = true;

            return Connection.InsertAsync(entity);
        }

        public Task UpdateEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            entity.IsDirty = true;

            return Connection.UpdateAsync(entity);
        }

        public async Task SetDirtyFalse(IEnumerable<T> entities)
        {
            // Each update is awaited before the next starts, so rows are written one at a time in
            // enumeration order.
            foreach (var entity in entities)
            {
                await SetDirtyFalse(entity);
            }
        }

        public Task SetDirtyFalse(T entity)
        {
            entity.IsDirty = false;
            return Connection.UpdateAsync(entity);
        }

        public Task DeleteEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            return Connection.DeleteAsync(entity);
        }

        public Task DeleteAll()
        {
            return Connection.DeleteAllAsync<T>();
        }

        public Task RunInTransaction(Action<ITransactionRepository<T>> action)
        {
            // The callback gets the synchronous connection the transaction runs on; work must go
            // through the repository passed in, synchronously, to fall inside the transaction.
            return Connection.RunInTransactionAsync((conn) =>
                {
                    TransactionRepository<T> repository = new TransactionRepository<T>(conn);
                    action(repository);
                });
        }
    }
}
