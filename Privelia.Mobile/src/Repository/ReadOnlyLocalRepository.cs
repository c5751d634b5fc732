/*
 * Provides read queries over one local SQLite table for entity type T, using the async connection
 * taken from the unit of work at construction. Each query starts from a fresh table query, so
 * filters never carry over between calls.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Generic;

using Privelia.Mobile.Data.Contracts;
using Privelia.Mobile.Repository.Contracts;
using SQLite.Net.Async;
using SQLite.Net;

namespace Privelia.Mobile.Repository
{
    public abstract class ReadOnlyLocalRepository<T> : IReadOnlyLocalRepository<T> where T : class, ILocalEntity, new()
    {
        protected ReadOnlyLocalRepository(IUnitOfWork unitOfWork)
        {
            // The connection is captured once; a later change to the unit of work's
            // CurrentConnection does not reach this repository.
            this.Connection = unitOfWork.CurrentConnection;
        }

        #region IReadOnlyLocalRepository implementation

        protected SQLiteAsyncConnection Connection
        {
            get;
            private set;
        }

        protected AsyncTableQuery<T> Entities
        {
            get { return Connection.Table<T>(); }
        }

        public Task<T> FindEntity(Guid id)
        {
            // Resolves to null when no row has the given id.
            return Connection.FindAsync<T>(p => p.Id.Equals(id));
        }

        public async Task<IList<T>> FindEntitiesBy(Expression<Func<T, bool>> clause)
        {
            var result = await Entities.Where(clause).ToListAsync().ConfigureAwait(false);

            return result;
        }

        public async Task<IList<T>> All()
        {
            var result = await Entities.ToListAsync();
            return result;
        }

        public async Task<IList<T>> GetDirtyEntities()
        {
			// Returns rows whose IsDirty flag is set, which the writing repositories set on every
			// add and update.
			var result = await Entities.Where(p => p.IsDirty).ToListAsync().ConfigureAwait(false);
            return result;
        }
        #endregion

        public Task<T> FindFirstEntityBy(Expression<Func<T, bool>> whereClause)
        {
            return Entities.Where(whereClause).FirstOrDefaultAsync();
        }
    }
}
