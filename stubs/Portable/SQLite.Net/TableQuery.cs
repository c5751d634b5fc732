// Stand-in for SQLite.Net.TableQuery<T> (SQLite.Net-PCL): hands on to sqlite-net-pcl's TableQuery<T>.
namespace SQLite.Net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// The rows of one table, to be filtered and enumerated.
    /// </summary>
    public class TableQuery<T> : IEnumerable<T>
    {
        private readonly global::SQLite.TableQuery<T> query;

        public TableQuery(global::SQLite.TableQuery<T> query)
        {
            this.query = query;
        }

        public static implicit operator TableQuery<T>(global::SQLite.TableQuery<T> query)
        {
            return new TableQuery<T>(query);
        }

        public global::SQLite.TableQuery<T> Where(Expression<Func<T, bool>> predExpr)
        {
            return this.query.Where(predExpr);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.query.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
