// Stand-in for SQLite.Net.Async.AsyncTableQuery<T> (SQLite.Net-PCL): hands on to sqlite-net-pcl's AsyncTableQuery<T>.
namespace SQLite.Net.Async
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    /// <summary>
    /// The rows of one table, to be filtered and read asynchronously.
    /// </summary>
    public class AsyncTableQuery<T> where T : new()
    {
        private readonly global::SQLite.AsyncTableQuery<T> query;

        public AsyncTableQuery(global::SQLite.AsyncTableQuery<T> query)
        {
            this.query = query;
        }

        public static implicit operator AsyncTableQuery<T>(global::SQLite.AsyncTableQuery<T> query)
        {
            return new AsyncTableQuery<T>(query);
        }

        public global::SQLite.AsyncTableQuery<T> Where(Expression<Func<T, bool>> predExpr)
        {
            return this.query.Where(predExpr);
        }

        public Task<List<T>> ToListAsync()
        {
            return this.query.ToListAsync();
        }
    }
}
