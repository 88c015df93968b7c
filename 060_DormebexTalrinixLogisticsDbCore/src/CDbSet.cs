/*
 * Holds query results for one table name across a list of DataSets: the first entry is the main
 * DataSet, and GetNewDataRow appends further ones as chunks of up to 5000 rows. Populate fills the
 * main DataSet through a data adapter while the database is connected, then renames the first
 * table to TableName, which every later lookup uses. Rows are found by a flat index split across
 * chunks, by primary-key values or by ObjectID, and are inserted or updated from CDbTable
 * attribute values. SaveChangesToDB walks every chunk and sends deleted, modified and added rows
 * through adapters taken from the object at index 0, opening its own transaction when none is
 * open, then accepts the changes. Most failures are passed to CDbTools.DelegateException instead
 * of being thrown to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Everything that looks up a table by name (Count, GetDataRow, Select, SaveChangesToDB) reads
    /// TableName at call time, so changing TableName redirects all of them at once.
    /// </summary>
    public class CDbSet : CDbObject, IDisposable
    {
        /// <summary>
        /// When set, GetSelectCommand returns this command instead of building a new one, so
        /// Populate fills from it.
        /// </summary>
        protected IDbCommand objSelectCommand;
        /// <summary>
        /// Index 0 holds the DataSet exposed by the DataSet property, because every constructor
        /// adds it and the setter replaces that slot; later entries are chunks appended by
        /// GetNewDataRow.
        /// </summary>
        private List<DataSet> listDataSet = new List<DataSet>();
        private DataSet dbDataSet = new DataSet();
        /// <summary>
        /// "Table" is the name a data adapter's Fill gives its first result table when no mapping
        /// is set; Populate renames that table to the current value after each fill.
        /// </summary>
        private string csTableName = "Table";
        protected IDbDataAdapter sqlDataAdapter = CDbConnection.NewSqlDataAdapter();
        /// <summary>
        /// Row capacity of one chunk: GetNewDataRow starts a new DataSet once the last chunk
        /// reaches it, and GetDataRow(int) splits a flat index by it.
        /// </summary>
        static int MaxCountOfRowsInDataTable = 5000;
        private bool isDisposed;


        public DataSet DataSet
        {
            get => dbDataSet;
            // Slot 0 is replaced rather than a new entry added, so chunk positions stay stable and
            // the property and the list keep pointing at the same main DataSet.
            set
            { dbDataSet = value;
                // An empty list gets the new DataSet appended; otherwise slot 0 is overwritten in
                // place.
                if (listDataSet.Count == 0)
                { listDataSet.Add(dbDataSet);
                }
                else
                { listDataSet.RemoveAt(0);
                    listDataSet.Insert(0, dbDataSet);
              
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that add or remove entries change what
        /// Count, Select and SaveChangesToDB iterate.
        /// </summary>
        public List<DataSet> DataSetList => listDataSet;

        public string TableName
        {
            get => csTableName;
            set => csTableName = value;
        }

        public IDbDataAdapter DataAdapter => sqlDataAdapter;

        /// <summary>
        /// Delegates to GetObject, which returns null in this class unless it is overridden.
        /// </summary>
        public CDbTable this[int nIndex] => GetObject(nIndex);

        /// <summary>
        /// Only marks the instance disposed and suppresses finalization; a second call does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// constructor for the set
        /// </summary>
        public CDbSet()
        {
            // Registers the main DataSet as chunk 0 so the list-based lookups can find it.
            listDataSet.Add(dbDataSet);
        }

        protected CDbSet(CDatabase Database) : base(Database)
        {
            listDataSet.Add(dbDataSet);
        }

        internal CDbSet(CDatabase Database, string csCommandText) : base(Database)
        {
            // Stores the query text in the inherited CommandText before chunk 0 is registered.
            CommandText = csCommandText;
            listDataSet.Add(dbDataSet);
        }

        protected override void Init()
        {
        }


        /// <summary>
        /// Does nothing without a Session. The lock on the Database object covers connect, fill and
        /// disconnect, the same object SaveChangesToDB locks, so those blocks do not interleave on
        /// one database.
        /// </summary>
        internal virtual void Populate()
        {
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    // Clearing the old tables first makes Tables[0] after Fill the freshly filled
                    // result, which the rename below depends on.
                    DataSet.Tables.Clear();
                }

                lock (Database)
                {
                    try
                    {
                        Database.Connect();
                        sqlDataAdapter.SelectCommand = GetSelectCommand();
                        TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                        sqlDataAdapter.Fill(DataSet);
                        // If the query yields no result table, Tables[0] throws, and the error
                        // goes to DelegateException like any other fill failure.
                        DataSet.Tables[0].TableName = TableName;
                    }
                    catch (Exception e)
                    {
                        Dormebex.Talrinix.Logistics.DbTools.CDbTools.DelegateException(e);
                    }
                    finally
                    {
                        // A failing Disconnect is swallowed, so it cannot hide an error already
                        // handed on and BindEvents still runs.
                        try
                        {
                            Database.Disconnect();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    BindEvents();
                }
            }
        }



        /// <summary>
        /// Same flow as Populate() with one extra parameter on the select command, but without the
        /// lock on Database.
        /// </summary>
        internal virtual void Populate(IDataParameter parameter)
        {
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }

                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = GetSelectCommand();
                    sqlDataAdapter.SelectCommand.Parameters.Add(parameter);
                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                    sqlDataAdapter.Fill(DataSet);
                    DataSet.Tables[0].TableName = TableName;
                }
                catch (Exception e)
                {
                    // Failures are passed on with a message naming the method; the disconnect
                    // below still runs.
                    CDbTools.DelegateException(e, "CDbSet.Populate() method failed");
                }
                finally
                {
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }

                BindEvents();
            }
        }

        /// <summary>
        /// converts the passed database object to data row and adds it to the set.
        /// </summary>
        public void Add(CDbTable dbObject)
        {
            // A missing table is created from the object's attribute keys, with one
            // CDbAttrib-typed column per key, before the duplicate check runs.
            DataTable dt = DataSet.Tables[dbObject.TableName];
            if(dt == null)
            {
                // Changing TableName here redirects Count, GetDataRow and SaveChangesToDB to this
                // table; CreateTable also names the new table from it, so the lookup two lines
                // down finds it.
                TableName = dbObject.TableName;
                CreateTable(dbObject);
                dt = DataSet.Tables[dbObject.TableName];
            }
            // The object is skipped when a row with the same primary-key values is already
            // present.
            if(!Exists(dt.Rows, dbObject))
            {
                dt.Rows.Add(dbObject.GetValues(dt));
            }
        }

        /// <summary>
        /// add add data row to the data
        /// </summary>
        public void Add(DataRow row)
        {
            // A missing table is created as a schema clone of the source row's table, which keeps
            // the source's name.
            DataTable dt = DataSet.Tables[row.Table.TableName];
            if(dt == null)
            {
                TableName = row.Table.TableName;
                CreateTable(row);
                dt = DataSet.Tables[row.Table.TableName];
            }
            if(!Exists(dt.Rows, row))
            {
                // Values are copied through ItemArray because a DataRow can belong to only one
                // table; the source row stays where it is.
                dt.Rows.Add(row.ItemArray);
            }
        }

        protected void CreateTable(CDbTable dbObject)
        {
            // Adds a new empty table named after the current TableName, which the caller has just
            // set to the object's table name.
            DataTable dt = DataSet.Tables.Add(TableName);
            foreach(string key in dbObject.DbAttributes.Keys)
            {
                dt.Columns.Add(key, typeof(CDbAttrib));
            }
        }

        protected void CreateTable(DataRow row)
        {
            // Clone copies columns and constraints but no rows.
            DataTable dt = row.Table.Clone();
            DataSet.Tables.Add(dt);
        }

        /// <summary>
        /// A row matches when every primary-key attribute value equals the row's column of the same
        /// name. An empty table gives false. With no primary-key attributes the inner loop never
        /// runs, so the first row found counts as a match.
        /// </summary>
        private bool Exists(DataRowCollection rows, CDbTable dbObject)
        {
            CDbAttrib attr;
            bool exists = false;

            foreach(DataRow row in rows)
            {
                exists = true;
                foreach(string key in dbObject.DbAttributesPK.Keys)
                {
                    attr = (CDbAttrib) dbObject.DbAttributes[key];
                    // Values are compared with Equals, so equal values held in different boxes
                    // match and the row is treated as a duplicate.
                    if(!object.Equals(attr.Value, row[attr.Name]))
                    {
                        exists = false;
                        break;
                    }
                }
                if(exists) return true;
            }
            return false;
        }

        private bool Exists(DataRowCollection rows, DataRow newRow)
        {
            // Columns are compared by position and by string form, so DBNull and an empty string
            // count as equal, as do 1 and "1".
            int j = newRow.ItemArray.Length;
            bool exists = false;
            foreach(DataRow row in rows)
            {
                exists = true;
                for(int i=0; i<j; i++)
                {
                    if(newRow[i].ToString() !=  row[i].ToString())
                    {
                        exists = false;
                        break;
                    }
                }
                if(exists) return true;
            }
            return false;
        }

        private void BindEvents()
        {
        }

        /// <summary>
        /// handle RowChanging events
        /// </summary>
        private void OnRowChanging(object sender, DataRowChangeEventArgs e)
        {
            // transactionStarted is true when no transaction was open, meaning this handler
            // begins, commits or aborts its own transaction; an outer transaction is left to
            // whoever opened it.
            bool transactionStarted = Database.Transaction == null;
            try
            {
                if(e.Action == DataRowAction.Change)
                {
                    if(transactionStarted) Database.BeginTransaction();
                    UpdateRecord(e.Row);
                    if(transactionStarted) Database.Commit();
                }
            }
            catch(Exception exc)
            {
                if(transactionStarted) Database.Abort();
                CDbTools.DelegateException(exc);
            }
        }
        /// <summary>
        /// handle RowChanged events
        /// </summary>
        private void OnRowChanged(object sender, DataRowChangeEventArgs e)
        {
            bool transactionStarted = Database.Transaction == null;
            try
            {
                // Only a newly added row in Added state is written through AddRecord; other
                // actions pass through untouched.
                if((e.Action == DataRowAction.Add) && (e.Row.RowState == DataRowState.Added))
                {
                    if(transactionStarted) Database.BeginTransaction();
                    AddRecord(e.Row);
                    if(transactionStarted) Database.Commit();
                }
            }
            catch(Exception exc)
            {
                if(transactionStarted) Database.Abort();
                CDbTools.DelegateException(exc);
            }
        }

        /// <summary>
        /// handles RowDeleting events
        /// </summary>
        private void OnRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            bool transactionStarted = Database.Transaction == null;
            try
            {
                if(transactionStarted) Database.BeginTransaction();
                DeleteRecord(e.Row);
                if(transactionStarted) Database.Commit();
            }
            catch(Exception)
            {
                if(transactionStarted) Database.Abort();
            }
        }

        /// <summary>
        /// Counts every row of the database table named by TableName, with no filter.
        /// </summary>
        internal virtual int GetRecordsCount()
        {
            return GetRecordsCount(Database, TableName, string.Empty);
        }

        /// <summary>
        /// Returns -1 when anything fails before the scalar is read. Both arguments go into the SQL
        /// text as written: tableName "Orders" with criterion "Status = 1" gives SELECT COUNT(*) AS
        /// COUNT FROM Orders WHERE Status = 1.
        /// </summary>
        public static int GetRecordsCount(CDatabase database, string tableName, string criterion)
        {
            int Count = -1;

            try
            {
                database.Connect();

                IDbCommand sqlCommand = CDbConnection.NewSqlCommand(database);
                sqlCommand.CommandText = "SELECT COUNT(*) AS COUNT FROM " + tableName;
                if(!string.IsNullOrEmpty(criterion)) sqlCommand.CommandText += " WHERE " + criterion;

                TIMStackFrame.WriteLine(sqlCommand.CommandText);

                Count = CDbTools.GetSafeInt(sqlCommand.ExecuteScalar());
            }
            catch(Exception e)
            {
                CDbTools.DelegateException(e,"CDbSet.GetRecordsCount() method failed");
            }

            finally
            {
                // Unlike Populate, a failing Disconnect here is not caught and reaches the caller.
                database.Disconnect();
            }

            return Count;
        }
        /// <summary>
        /// returns number of the rows in the set
        /// </summary>
        public int Count
        {
            // Returns 0 when the main DataSet has no table named TableName; otherwise it sums that
            // table's rows over every chunk. For example, chunks of 5000 and 120 rows give 5120.
            // Rows marked Deleted but not yet accepted are still counted.
            get
            {
                DataTable dt = DataSet.Tables[TableName];
                if(dt == null)
                {
                    return 0;
                }
                
                int countAll = 0;
                for(int i = 0; i<listDataSet.Count;i++)
                {
                    countAll += listDataSet[i].Tables[TableName].Rows.Count;
                }
                return countAll;
            }
        }

        /// <summary>
        /// Two sets are added
        /// </summary>
        public static CDbSet operator +(CDbSet Set1, CDbSet Set2)
        {
            // Merges Set2 into Set1 in place and returns Set1, so a + b changes a. Only the main
            // DataSet of each set takes part; tables missing from Set1 are added as schema clones,
            // and rows whose Add throws, for example on a key conflict, are skipped.
            try
            {
                DataTable dt1, dt2;
                DataRow tempRow;
                System.Collections.IEnumerator enumDataTables = Set2.DataSet.Tables.GetEnumerator();
                while(enumDataTables.MoveNext())
                {
                    dt2 = (DataTable) enumDataTables.Current;
                    dt1 = Set1.DataSet.Tables[dt2.TableName];
                    if(dt1 == null)
                    {
                        dt1 = dt2.Clone();
                        Set1.DataSet.Tables.Add(dt1);
                    }
                    foreach(DataRow row in dt2.Rows)
                    {
                        tempRow = dt1.NewRow();
                        // A new row receives the values because the source row belongs to Set2's
                        // table; after Add it is in Added state, so SaveChangesToDB would insert
                        // it.
                        tempRow.ItemArray = row.ItemArray;
                        try
                        {
                            dt1.Rows.Add(tempRow);
                        }
                        catch(Exception)
                        {
                        }
                    }
                }
            }
            catch(Exception e)
            {
                CDbTools.DelegateException(e, "CDbSet operator +(CDbSet Set1, CDbSet Set2) method failed");
            }
            return Set1;
        }

        internal static CDbSet Copy(CDbSet Set)
        {
            Type type = Set.GetType();
            CDbSet copySet = new CDbSet(Set.Database);
            copySet = Set;
            return copySet;
        }

        /// <summary>
        /// get object for  the untyped set.
        /// </summary>
        internal virtual CDbTable GetObject(int nIndex)
        {
            // SaveChangesToDB(), the indexer and GetEnumerator call this, so they need an override
            // that returns an object.
            return null;
        }

        internal virtual CDbTable GetDistinctObject(int nIndex)
        {
            throw new NotSupportedException("Override this method!");
        }

        /// <summary>
        /// this methods are to be overriden by  typed sets
        /// </summary>
        public virtual void AddRecord(DataRow row)
        {
        }

        /// <summary>
        /// Empty hooks, called by the row-change handlers inside their transaction.
        /// </summary>
        public virtual void UpdateRecord(DataRow row)
        {
        }

        public virtual void DeleteRecord(DataRow row)
        {
        }

        /// <summary>
        /// Without a stored command, a new one is built from this object by
        /// CDbConnection.NewSqlCommand on every call.
        /// </summary>
        protected virtual IDbCommand GetSelectCommand()
        {
            if(objSelectCommand != null)
            {
                return objSelectCommand;
            }
            return CDbConnection.NewSqlCommand(this);
        }

        /// <summary>
        /// With a single chunk this returns the live table itself, so edits to it change the set.
        /// With more chunks, a new table with chunk 0's schema receives each chunk through Merge.
        /// </summary>
        internal DataTable GetAllRowsInOneTable()
        {
            if(listDataSet.Count < 2)
            {
                return listDataSet[0].Tables[TableName];
            }
            DataTable dataTable = listDataSet[0].Tables[TableName].Clone();
            for(int i = 0; i < listDataSet.Count; i++)
            {
                dataTable.Merge(listDataSet[i].Tables[TableName]);
            }
            return dataTable;
        }

        /// <summary>
        /// Maps the names from TableSelectColumns to this chunk's columns in the same order; a name
        /// the table lacks leaves null in that slot of the array.
        /// </summary>
        internal DataColumn[] GetPrimaryDataColumns(int index, CDbTable table)
        {
            string[] columns = table.TableSelectColumns();
            DataColumn[] primaryColumns = new DataColumn[columns.Length];
            for(int i = 0; i < columns.Length; i++)
            {
                if(listDataSet[index].Tables[TableName].Columns.Contains(columns[i]))
                {
                    primaryColumns[i] = listDataSet[index].Tables[TableName].Columns[columns[i]];
                }
            }
            return primaryColumns;
        }

        /// <summary>
        /// Only chunks without a key get one, so a key set earlier, such as ObjectID by
        /// GetDataRow(object), is kept.
        /// </summary>
        internal void SetPrimaryKeysForDataSetTable(CDbTable table)
        {
            for(int i = 0; i < listDataSet.Count; i++)
            {
                if(listDataSet[i].Tables[TableName].PrimaryKey != null && listDataSet[i].Tables[TableName].PrimaryKey.Length > 0)
                {
                    continue;
                }
                listDataSet[i].Tables[TableName].PrimaryKey = GetPrimaryDataColumns(i, table);
            }
        }

        /// <summary>
        /// find data row by index
        /// </summary>
        public DataRow GetDataRow(int index)
        {
            // For example, index 12345 gives chunk 12345 / 5000 = 2 and row 12345 % 5000 = 2345.
            // This matches GetNewDataRow, which opens a new chunk only when the last one holds
            // 5000 rows. An index beyond the data throws from the list or row indexer.
            int indexOfDataTable = index / MaxCountOfRowsInDataTable;
            int tableIndex = index % MaxCountOfRowsInDataTable;

            DataRow dataRow = listDataSet[indexOfDataTable].Tables[TableName].Rows[tableIndex];

            return dataRow ?? null;
        }
        /// <summary>
        /// find data row by primary keys
        /// </summary>    
        public DataRow GetDataRow(CDbTable table)
        {
            // Keys are set first because Rows.Find needs a primary key. The values from
            // TableSelectObjects must follow the column order of TableSelectColumns, and the first
            // chunk that matches wins.
            SetPrimaryKeysForDataSetTable(table);
            for(int i = 0; i < listDataSet.Count; i++)
            {
                DataRow dataRow = listDataSet[i].Tables[TableName].Rows.Find(table.TableSelectObjects());
                if(dataRow != null)
                {
                    return dataRow;
                }
            }
            return null;
        }
        /// <summary>
        /// find data row by primary keys
        /// </summary>    
        public DataRow GetDataRow(object[] objects)
        {
            // Each chunk must already have a primary key whose column count and order fit the
            // values; otherwise Find throws.
            for(int i = 0; i < listDataSet.Count; i++)
            {
                DataRow dataRow = listDataSet[i].Tables[TableName].Rows.Find(objects);
                if(dataRow != null)
                {
                    return dataRow;
                }
            }
            return null;
        }
        /// <summary>
        /// find data row by object id
        /// </summary>  
        public DataRow GetDataRow(object obj)
        {
            for(int i = 0; i < listDataSet.Count; i++)
            {
                // A chunk without a key gets ObjectID as its single key column. That key persists,
                // so SetPrimaryKeysForDataSetTable later leaves that chunk alone.
                if(listDataSet[i].Tables[TableName].PrimaryKey == null || listDataSet[i].Tables[TableName].PrimaryKey.Length == 0)
                {
                    listDataSet[i].Tables[TableName].PrimaryKey = new DataColumn[]
                          { listDataSet[i].Tables[TableName].Columns["ObjectID"]};
                }
                DataRow dataRow = listDataSet[i].Tables[TableName].Rows.Find(new object[] { obj });
                if(dataRow != null)
                {
                    return dataRow;
                }
            }
            return null;
        }

        internal DataRow GetNewDataRow(CDbTable table)
        {
            // NewRow does not add the row; the caller must add it to the same table, as
            // InsertUpdateDataRow does with the last chunk.
            if(listDataSet[listDataSet.Count - 1].Tables[TableName].Rows.Count < MaxCountOfRowsInDataTable)
            {
                return listDataSet[listDataSet.Count - 1].Tables[TableName].NewRow();
            }
            // A full last chunk is followed by the DataSet of an empty set of the same type from
            // GetEmptyAttribSet; it becomes the new last chunk and gets its keys before the row is
            // created.
            CDbSet dbSet = Database.GetEmptyAttribSet(GetType(), table);
            listDataSet.Add(dbSet.DataSet);
            listDataSet[listDataSet.Count - 1].Tables[TableName].PrimaryKey = GetPrimaryDataColumns(listDataSet.Count - 1, table);
            return listDataSet[listDataSet.Count - 1].Tables[TableName].NewRow();
        }

        internal DataRow[] Select(string filterExpression)
        {
            // Results from each chunk are appended in chunk order; the filter uses
            // DataTable.Select expression syntax.
            DataRow[] dataRows = new DataRow[0];
            for(int i = 0; i < listDataSet.Count; i++)
            {
                DataRow[] select = listDataSet[i].Tables[TableName].Select(filterExpression);
                int oldLength = dataRows.Length;
                Array.Resize(ref dataRows, oldLength + select.Length);
                select.CopyTo(dataRows, oldLength);
            }
            return dataRows;
        }

        /// <summary>
        /// inserts or changes a row (based on the primary key)
        /// </summary>
        /// <param name="table">data for inserting</param>
        public void InsertUpdateDataRow(CDbTable table)
        {
            // For a new row every attribute is written, foreign keys included. For an existing row
            // only changed attributes are written, and foreign-key attributes are skipped. Null
            // attributes become DBNull.
            try
            {
                bool isNew = false;
                DataRow dataRow = GetDataRow(table);
                if(dataRow == null)
                {
                    dataRow = GetNewDataRow(table);
                    isNew = true;
                }
                foreach(DictionaryEntry atr in table.DbAttributes)
                {
                    CDbAttrib dbatr = (CDbAttrib)atr.Value;
                    if(isNew || dbatr.IsChanged)
                    {
                        if(isNew || dbatr.AttribType != CDbAttrib.FKEY)
                        {
                            dataRow[dbatr.Name] = dbatr.IsNull ? DBNull.Value : dbatr.Value;
                        }
                    }
                }
                // The row came from the last chunk's table, possibly just created, and Rows.Add
                // accepts only a row made by that same table.
                if(isNew) listDataSet[listDataSet.Count - 1].Tables[TableName].Rows.Add(dataRow);
            }
            catch(Exception ex)
            {
                CDbTools.DelegateException(ex,"PPDbSet.InsertUpdateDataRow method failed");
            }
        }

        /// <summary>
        /// Deletes object from the database
        /// </summary>
        /// <param name="table">an object, containing the primary key</param>
        /// <returns></returns>
        public bool DeleteUpdateDataRow(CDbTable table)
        {
            // Delete only marks the row, or removes it outright if it was Added and never
            // accepted; the database is changed later by SaveChangesToDB. Returns true only when a
            // row was found and deleted.
            bool is_ok = false;
            try
            {
                DataRow dataRow = GetDataRow(table);
                if(dataRow != null)
                {
                    dataRow.Delete();
                    is_ok = true;
                }
            }
            catch(Exception ex)
            {
                CDbTools.DelegateException(ex,"PPDbSet.DeleteUpdateDataRow method failed");
            }
            return is_ok;
        }

        public int SaveChangesToDB()
        {
            // Only chunk 0 is checked: if it has no rows, nothing is saved and 0 is returned.
            // Otherwise the update text comes from the object at index 0.
            if (DataSet.Tables[TableName].Rows.Count == 0) return 0;

            return SaveChangesToDB(GetObject(0).GetUpdateCmdTextForAdapter());
        }

        public int SaveChangesToDB(string updateCommandText)
        {
            // Here the flag means an outer transaction already exists, the opposite of the row
            // handlers; when it is true, this method never begins, commits or aborts.
            bool transactionStarted = Database.Transaction != null ? true : false;
            int commits = 0;
            
            for(int i=0; i<listDataSet.Count; i++)
            {
                if(listDataSet[i].Tables[TableName].Rows.Count > 0)
                {
                    DataTable changesModified = null;
                    DataTable changesAdded = null;
                    DataTable changesDeleted = null;
                    // HasChanges looks at the whole DataSet, but GetChanges reads only the
                    // TableName table, which yields null when only other tables changed.
                    if(listDataSet[i].HasChanges(DataRowState.Modified))
                    {
                        changesModified = listDataSet[i].Tables[TableName].GetChanges(DataRowState.Modified);
                    }
                    if(listDataSet[i].HasChanges(DataRowState.Added))
                    {
                        changesAdded = listDataSet[i].Tables[TableName].GetChanges(DataRowState.Added);
                    }
                    if(listDataSet[i].HasChanges(DataRowState.Deleted))
                    {
                        changesDeleted = listDataSet[i].Tables[TableName].GetChanges(DataRowState.Deleted);
                    }
                    CDbTable dbObject;


                    // Deletes, then modifications, then inserts run for each chunk, each in its
                    // own transaction when none was open, so a failure rolls back only that step
                    // and the following steps still run.
                    if(changesDeleted != null)
                    {
                        lock(Database)
                        {
                            try
                            {
                                if(!transactionStarted) Database.BeginTransaction();

                                dbObject = GetObject(0);
                                if(!changesDeleted.HasErrors)
                                {
                                    TIMStackFrame.WriteLine(i + " : " + TableName + " -- changesDeleted : " + changesDeleted.Rows.Count + "  Time " + DateTime.Now.ToLongTimeString());
                                    SqlDataAdapter sqlAdapterDelete = dbObject.DeleteSqlDataAdapter;

                                    using(sqlAdapterDelete)
                                    {
                                        commits += sqlAdapterDelete.Update(changesDeleted);
                                    }
                                }
                                else
                                {
                                    CDbTools.DelegateException(new Exception("UpdateSqlDataAdapter changesModified.HasErrors"));
                                }
                                if(!transactionStarted) Database.Commit();
                            }
                            catch(Exception ex)
                            {
                                if(!transactionStarted) Database.Abort();
                                CDbTools.DelegateException(ex, "UpdateSqlDataAdapter.Update method failed " + ex.Message);
                            }
                        }
                    }

                    if(changesModified != null)
                    {
                        lock(Database)
                        {
                            try
                            {
                                if(!transactionStarted) Database.BeginTransaction();

                                if(!changesModified.HasErrors)
                                {
                                    TIMStackFrame.WriteLine(i + " : " + TableName + " -- changesModified : " + changesModified.Rows.Count + "  Time " + DateTime.Now.ToLongTimeString());
                                    SqlDataAdapter sqlAdapterUpdate = GetObject(0).UpdateSqlDataAdapter;
                                    using(sqlAdapterUpdate)
                                    {
                                        // The caller's text replaces the adapter's update command
                                        // text before the modified rows are sent.
                                        sqlAdapterUpdate.UpdateCommand.CommandText = updateCommandText;

                                        commits += sqlAdapterUpdate.Update(changesModified);
                                    }
                                }
                                else
                                {
                                    CDbTools.DelegateException(new Exception("UpdateSqlDataAdapter changesModified.HasErrors"));
                                }
                                if(!transactionStarted) Database.Commit();
                            }
                            catch(Exception ex)
                            {
                                if(!transactionStarted) Database.Abort();
                                CDbTools.DelegateException(ex, "UpdateSqlDataAdapter.Update method failed " + ex.Message);
                            }
                        }
                    }

                    if(changesAdded != null)
                    {
                        lock(Database)
                        {
                            try
                            {
                                if(!transactionStarted) Database.BeginTransaction();

                                if(!changesAdded.HasErrors)
                                {
                                    TIMStackFrame.WriteLine(i + " : " + TableName + " -- changesAdded : " + changesAdded.Rows.Count + "  Time " + DateTime.Now.ToLongTimeString());
                                    SqlDataAdapter sqlAdapterInsert = GetObject(0).InsertSqlDataAdapter;

                                    using(sqlAdapterInsert)
                                    {
                                        commits += sqlAdapterInsert.Update(changesAdded);
                                    }
                                }
                                else
                                {
                                    CDbTools.DelegateException(new Exception("InsertSqlDataAdapter changesAdded.HasErrors"));
                                }
                                if(!transactionStarted) Database.Commit();
                            }
                            catch(Exception ex)
                            {
                                if(!transactionStarted) Database.Abort();
                                CDbTools.DelegateException(ex, "InsertSqlDataAdapter.Update method failed " + ex.Message);
                            }
                        }
                    }
                }
                // AcceptChanges runs after the three steps whatever their outcome, clearing the
                // row states in this chunk. The table "tabAttribExtraFiles" is excluded, so its
                // rows keep their pending states.
                if(TableName != "tabAttribExtraFiles")
                    listDataSet[i].Tables[TableName].AcceptChanges();
            }
            TIMStackFrame.WriteLine(TableName + " -- rows : " + commits + "  Time " + DateTime.Now.ToLongTimeString());
            // The total is the sum of the row counts reported by every adapter Update across all
            // chunks and steps.
            return commits;
        }

        public IEnumerable<T> GetEnumerator<T>() where T : CDbTable
        {
            // Count is re-read on each pass and each element comes from the indexer, so the cast
            // to T needs a GetObject override that returns T.
            for(int i = 0; i < Count; i++) yield return (T)this[i];
        }

        public void CleanData()
        {
            foreach(DataSet ds in listDataSet)
            {
                // DataSet.Clear removes the rows of every table but keeps tables, schemas and the
                // chunk list, so Count then reports 0.
                ds.Clear();
            }
        }
    }
}
