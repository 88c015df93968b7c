using System;
using System.Data;
using System.Reflection;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Implements the loading of tables from the database in pages. This is useful over
    /// quick lookups where searching for details by name via a search box, and navigating
    /// to the found entry.
    /// </summary>
    /// <typeparam name="T">The database table that holds the data</typeparam>
    public class PagedDbSet<T> where T : CDbSet, new()
    {
        /// <summary>
        /// Initialises the paging object.
        /// </summary>
        /// <param name="startAt">The one based index of the item to fetch data for.</param>
        /// <param name="fetchCount">The number of items to load at each iteration.</param>
        /// <param name="sqlFilter">The filter value passed to the paging stored procedure.</param>
        public void Init(int startAt, int fetchCount, object sqlFilter)
        {
            Init(startAt, fetchCount, sqlFilter, string.Empty);
        }
        /// <summary>
        /// Initialises the paging object.
        /// </summary>
        /// <param name="startAt">The one based index of the item to fetch data for.</param>
        /// <param name="fetchCount">The number of items to load at each iteration.</param>
        /// <param name="sqlFilter">The filter value passed to the paging stored procedure.</param>
        /// <param name="sortColumn">The name of the column to sort the results by.</param>
        public void Init(int startAt, int fetchCount, object sqlFilter, string sortColumn)
        {
            // Keeps the data source and database given to the constructor. Only the paging
            // position, page size, filter and sort change.
            this._fetchIndex = startAt;
            this._fetchCount = fetchCount;
            // A null filter is stored as DBNull.Value so that the parameter is sent as SQL NULL.
            _sqlFilter = sqlFilter ?? DBNull.Value;
            _sortColumm = sortColumn;
        }

        /// <summary>
        /// Unlike the other overloads, this one replaces the data source and always clears the
        /// filter to DBNull.Value.
        /// </summary>
        public void Init(string datasource, int startAt, int fetchCount, string sortColumn)
        {
            _tableName = datasource;
            this._fetchIndex = startAt;
            this._fetchCount = fetchCount;
            _sqlFilter = DBNull.Value;
            _sortColumm = sortColumn;
        }
        
        /// <summary>
        /// Gets the current fetched index used when loading the next page.
        /// </summary>
        public int FetchIndex { get { return _fetchIndex; } }
        public int FetchCount { get { return _fetchCount; } }


        /// <summary>
        /// Invokes the stored procedure that performs the actual fetch of the required data.
        /// </summary>
        /// <param name="startIndex">The row index in the ordered sets of all rows
        /// in the table.
        /// </param>
        /// <param name="count">The number of rows to fetch and return from the startIndex.
        /// </param>
        /// <returns>An instance of T holding the fetched rows, or default(T) if T has no
        /// suitable constructor.
        /// </returns>
        public T fetch(int startIndex, int count)
        {
            // A new command is built on every call, so each page gets its own parameter set.
            var cmd = CDbConnection.NewSqlCommand(_database);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "dbo.GetPagedData";

            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@dataSource", SqlDbType.NVarChar, _tableName));
            // The order and count column names are fixed here and not configurable through Init.
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@orderColumnName", SqlDbType.NVarChar, "ObjectID"));
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@countColumnName", SqlDbType.NVarChar, "Rank"));
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@startIndex", SqlDbType.Int, startIndex));
            // The end index is computed from the start plus the count, so the caller decides
            // whether count is inclusive. See the "- 1" in fetch().
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@endIndex", SqlDbType.Int, (startIndex + count)));
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@filterValue", SqlDbType.NVarChar, _sqlFilter));
            cmd.Parameters.Add(CDbConnection.NewSqlParameter("@sortColumn",SqlDbType.NVarChar, _sortColumm));

            Type type = typeof(T);
            // Only non-public instance constructors taking (CDatabase, IDbCommand) are matched. If
            // T declares this constructor as public, it is not found and default(T) is returned.
            ConstructorInfo ci = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null,
                new Type[] { typeof(CDatabase), typeof(IDbCommand) }, null);
            if (ci == null) return default(T);
            T mySet = (T)ci.Invoke(new object[] { _database, cmd });

            // Locks on the shared database object, so Populate calls from any PagedDbSet using the
            // same CDatabase run one at a time.
            lock (_database)
            {
                mySet.Populate();
            }
            return mySet;
        }
        /// <summary>
        /// Fetch the next paged set of T objects
        /// </summary>
        /// <returns></returns>
        public T fetch()
        {
            // Passes one less than the page size, so @endIndex becomes _fetchIndex + _fetchCount -
            // 1. With the defaults, @startIndex is 1 and @endIndex is 100, which covers 100 rows
            // if the procedure treats the end as inclusive.
            T result = fetch(_fetchIndex, _fetchCount - 1);
            // Advances by the number of rows actually returned, not by the page size. After a full
            // page of 100 starting at 1, the next call starts at 101. A short or empty page moves
            // the index by that smaller amount.
            _fetchIndex += result.Count;
            return result;
        }

        /// <summary>
        /// The default number of rows to load at each iteration.
        /// </summary>
        public static int DEFAULT_FETCH_SIZE = 100;

        /// <summary>
        /// The row index at which the next call of fetch() starts.
        /// </summary>
        private int _fetchIndex = 1;
        /// <summary>
        /// The number of rows to fetch on each call of fetch().
        /// </summary>
        private int _fetchCount = DEFAULT_FETCH_SIZE;
        /// <summary>
        /// The value to use as a filter when executing the stored procedure. This can also be DBNull.Value.
        /// </summary>
        private object _sqlFilter = DBNull.Value;
        /// <summary>
        /// The name of the table to be transformed by the stored procedure.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// The column to sort the results by.
        /// </summary>
        private string _sortColumm = String.Empty;
        private CDatabase _database;

        //---------------------------------------------
        /// <summary>
        /// Initialises the paging object.
        /// </summary>
        /// <param name="database">The database instance to use for tables updates.</param>
        /// <param name="tablename">The name of the data source that is paged by
        /// the stored procedure.</param>
        /// <param name="fetchCount">The number of rows to load at each iteration.</param>
        public PagedDbSet(CDatabase database, string tablename, int fetchCount)
        {
            _database = database;
            _tableName = tablename;
            _fetchCount = fetchCount;
        }
        /// <summary>
        /// Initialises the paging object. The paging mechanism gathers 100 items at a time.
        /// </summary>
        /// <param name="database">The database instance to use for tables updates.</param>
        /// <param name="tablename">The name of the data source that is paged by
        /// the stored procedure.</param>
        public PagedDbSet(CDatabase database, string tablename)
            : this(database, tablename, DEFAULT_FETCH_SIZE)
        {
        }
    }
}
