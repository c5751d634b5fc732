/*
 * Mirrors the repository operations synchronously on a plain SQLiteConnection, the one handed in
 * by Repository.RunInTransaction, so all calls made inside the callback share that transaction.
 * Writes follow the same dirty rule as the async repository: adds and updates set IsDirty, and
 * SetDirtyFalse clears it and writes the row.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;

using Privelia.Mobile.Repository.Contracts;

using SQLite.Net;

namespace Privelia.Mobile.Repository
{
    public class TransactionRepository<T> : ITransactionRepository<T> where T: class, ILocalEntity, new()
    {
        private readonly SQLiteConnection connection;

        public TransactionRepository(SQLiteConnection connection)
        {
            this.connection = connection;
        }

        private TableQuery<T> Entities
        {
            get { return connection.Table<T>(); }
        }

        public T FindFirstEntityBy(Expression<Func<T, bool>> whereClause)
        {
            return Entities.Where(whereClause).FirstOrDefault();
        }

        public void AddEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            entity.IsDirty = true;
            connection.Insert(entity);
        }

        /// <summary>
        /// Unlike AddEntity, this accepts any local entity type, so one transaction can insert rows
        /// into tables other than T's; the table comes from the object's runtime type.
        /// </summary>
        public void AddOtherEntity(ILocalEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            entity.IsDirty = true;
            connection.Insert(entity);
        }

        public void DeleteAll()
        {
            connection.DeleteAll<T>();
        }

        public void UpdateEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }

            entity.IsDirty = true;
            connection.Update(entity);
        }

        public void SetDirtyFalse(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
            {
                // Each entity gets its own Update call on the shared connection, all inside the
                // caller's transaction.
                SetDirtyFalse(entity);
            }
        }

        public void SetDirtyFalse(T entity)
        {
            entity.IsDirty = false;
            connection.Update(entity);
        }

        public void DeleteEntity(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }
            connection.Delete(entity);
        }

        public T FindEntity(Guid id)
        {
            // Returns null when no row has the given id.
            return connection.Find<T>(p => p.Id.Equals(id));
        }

        public IList<T> All()
        {
            return Entities.ToList();
        }

        public IList<T> FindEntitiesBy(Expression<Func<T, bool>> clause)
        {
            return Entities.Where(clause).ToList();
        }

        public IList<T> GetDirtyEntities()
        {
            // Runs the same dirty-flag query as the async repository, but against the
            // transaction's connection, so it sees rows written earlier in the same transaction.
            return Entities.Where(p => p.IsDirty).ToList();
        }

    }
}
