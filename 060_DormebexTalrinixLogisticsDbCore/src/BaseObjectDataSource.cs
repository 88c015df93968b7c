/*
 * Loads per-column metadata for a database view into the "Columns" table and uses it to describe,
 * select and refresh that view's data. FillColumns reads each column's extended properties into
 * that table. The lookup methods then read it to choose browsable and default columns, captions,
 * converters, SQL types, icons and filter flags, and to build SELECT column lists. UpdateData
 * pulls values from an IObjectValueProvider into the rows of the TableName table and reports how
 * many rows changed. The metadata methods index the Columns table directly, so they need
 * FillColumns to have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Objectnavigator;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public partial class BaseObjectDataSource : CDbSet, IObjectDataSource
	{
        /// <summary>
        /// Name of the DataSet table that holds one metadata row per view column. FillColumns
        /// routes the adapter's result into it through a table mapping.
        /// </summary>
        public const string TABLE_COLUMNS = "Columns";
        public const string TABLE_OBJECTS = "Objects";

        /// <summary>
        /// Set once by the constructor and exposed read-only through SortColumns.
        /// </summary>
        private string sortColumns;

		public BaseObjectDataSource(CDatabase database, string sortColumns) : base(database)
		{
			this.sortColumns = sortColumns;
		}

        public virtual string SortColumns
        {
            get { return sortColumns; }
        }

        /// <summary>
        /// DataSet.Clear removes the rows of every table, including the column metadata. Until
        /// FillColumns runs again, the lookups that require exactly one matching row will throw.
        /// </summary>
        public virtual void Clear()
        {
            DataSet.Clear();
        }

        private RowComparer rowComparer;
        public virtual IComparer GetRowComparer()
        {
            // The comparer is created on the first request and the same instance is returned on
            // later calls.
            if (rowComparer == null)
                rowComparer = new RowComparer();
            return rowComparer;
        }

        private class RowComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                return -1;
            }
        }

		/// <summary>
		/// Walks every metadata row in table order and keeps those that IsBrowsable accepts,
		/// letting the factory build each column object from its Name and ResourceNameID. Returns
		/// null when the Columns table is missing or has no rows. Returns an empty list when every
		/// row is hidden.
		/// </summary>
		public virtual List<IColumnObject> CreateBrowsableColumns(IObjectNavigatorFactory factory)
		{
			List<IColumnObject> list = null;
			if (DataSet.Tables[TABLE_COLUMNS] != null && DataSet.Tables[TABLE_COLUMNS].Rows.Count > 0)
			{
				list = new List<IColumnObject>(DataSet.Tables[TABLE_COLUMNS].Rows.Count);
				foreach (DataRow row in DataSet.Tables[TABLE_COLUMNS].Rows)
				{
					if (IsBrowsable(row["Browsable"]))
						list.Add(factory.CreateColumnObject(
							CDbTools.GetSafeStringEmpty(row["Name"]),
							CDbTools.GetSafeStringEmpty(row["ResourceNameID"]),
							this));
				}
			}
			return list;
		}

        /// <summary>
        /// Like CreateBrowsableColumns, but only considers metadata rows whose Name equals a real
        /// column of the data table. For example, data columns A and B with metadata rows B and C
        /// consider only B. Returns null unless both tables exist and are non-empty.
        /// </summary>
        public List<IColumnObject> CreateBrowsableDataColumns(IObjectNavigatorFactory factory)
        {
            List<IColumnObject> list = null;
            if (DataSet.Tables[TABLE_COLUMNS] != null && DataSet.Tables[TABLE_COLUMNS].Rows.Count > 0
                && DataSet.Tables[TableName] != null && DataSet.Tables[TableName].Columns.Count > 0)
            {
                // The join uses ordinal string equality and yields rows in data-table column
                // order. A name found twice in the metadata yields that row twice.
                var columnRows = from col in DataSet.Tables[TableName].Columns.Cast<DataColumn>()
                        join row in DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>()
                            on col.ColumnName equals row.Field<string>("Name")
                        select row;

                // Count() runs the join once just to size the list, and the foreach then runs it
                // again.
                list = new List<IColumnObject>(columnRows.Count());
                foreach( DataRow row in columnRows ) 
                {
                    if (IsBrowsable(row["Browsable"]))
                        list.Add(factory.CreateColumnObject(CDbTools.GetSafeStringEmpty(row["Name"]),
                            CDbTools.GetSafeStringEmpty(row["ResourceNameID"]),
                            this));
                }
            }
            return list;
        }

        /// <summary>
        /// Gives the same selection as CreateBrowsableDataColumns, but returns plain column names
        /// taken from the data table, in its column order. Returns null when either table is
        /// missing or empty.
        /// </summary>
        public List<String> GetNameBrowsableDataColumns()
        {
            List<String> list = null;
            if (DataSet.Tables[TABLE_COLUMNS] != null && DataSet.Tables[TABLE_COLUMNS].Rows.Count > 0
                && DataSet.Tables[TableName] != null && DataSet.Tables[TableName].Columns.Count > 0)
            {
                var result = from col in DataSet.Tables[TableName].Columns.Cast<DataColumn>()
                        join row in DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>()
                            on col.ColumnName equals row.Field<string>("Name")
                        select new { col, row };

                return (from result1 in result
                        where IsBrowsable(result1.row["Browsable"])
                        select result1.col.ColumnName).ToList();
            }
            return list;
        }

        /// <summary>
        /// Returns the raw browsable metadata rows in table order, or null when the Columns table
        /// is missing or empty.
        /// </summary>
        public DataRow[] GetBrowsableColumns()
		{
			if (DataSet.Tables[TABLE_COLUMNS] != null && DataSet.Tables[TABLE_COLUMNS].Rows.Count > 0)
				return DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>().Where(row => IsBrowsable(row["Browsable"])).ToArray();
			return null;
		}

        public DataRow[] GetDefaultColumns()
        {
            if (DataSet.Tables[TABLE_COLUMNS] != null && DataSet.Tables[TABLE_COLUMNS].Rows.Count > 0)
            {
                // Prefers rows that are both browsable and flagged IsDefault. The array from
                // ToArray is never null, so only the length test matters.
                var defaultColumns = DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>().Where(row => IsBrowsable(row["Browsable"]) && IsDefault(row["IsDefault"])).ToArray();
                if (defaultColumns != null && defaultColumns.Length > 0)
                    return defaultColumns;
                // Falls back to the first 12 browsable rows in table order. For example, 20
                // browsable rows with no default flag give rows 1 to 12.
                return DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>().Where(row => IsBrowsable(row["Browsable"])).Take(12).ToArray(); 
            }
            return null;
        }

        public virtual string GetConverterName(string columnName)
        {
            // Looks up a column by Name and requires exactly one match. Zero matches, or duplicate
            // rows after repeated fills, throw InvalidOperationException. A null Converter comes
            // back as an empty string.
            DataRow[] rows = DataSet.Tables[TABLE_COLUMNS].Select("Name='" + columnName + "'");
            if (rows.Length == 1)
            { 
                return CDbTools.GetSafeStringEmpty(rows[0]["Converter"]);
            }
            throw new InvalidOperationException();
        }

        public virtual string GetCaption(string columnName)
        {
            DataRow[] rows = DataSet.Tables[TABLE_COLUMNS].Select("Name='" + columnName + "'");
            if (rows.Length == 1)
            {
                // The caption is the resource text for the column's ResourceNameID. A missing id
                // is passed on as an empty string.
                return ResourceManagerAttributes.GetText(CDbTools.GetSafeStringEmpty(rows[0]["ResourceNameID"]));
            }
            throw new InvalidOperationException();
        }

        public virtual SqlDbType GetDataType(string columnName)
        {
            DataRow[] rows = DataSet.Tables[TABLE_COLUMNS].Select("Name='" + columnName + "'");
            if (rows.Length == 1)
            {
                string type = CDbTools.GetSafeStringEmpty(rows[0]["DataType"]);
                // DataType holds the INFORMATION_SCHEMA type name and is parsed
                // case-insensitively, so "nvarchar" becomes SqlDbType.NVarChar. A name with no
                // matching enum member makes Enum.Parse throw ArgumentException.
                return (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true);
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get iconID of a special columnName 
        /// </summary>
        /// <param name="columnName">the name of a column</param>
        /// <returns>the iconID string</returns>
        public string GetIconID(string columnName)
        {
            DataRow[] rows = DataSet.Tables[TABLE_COLUMNS].Select("Name='" + columnName + "'");
            if (1 == rows.Length)
            {
                return CDbTools.GetSafeStringEmpty(rows[0]["IconID"]);
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get filterable property of a special useColumns
        /// </summary>
        /// <param name="columnName">the name of a column</param>
        /// <param name="isFilterable">true -> filterable</param>
        /// <returns>true -> existingproperty, false -> unexistingproperty</returns>
        public bool GetIsFilterable(string columnName, out bool isFilterable)
        {
            // The out value starts false so it is defined on every path, including the throwing
            // one.
            isFilterable = false;
            DataRow[] rows = DataSet.Tables[TABLE_COLUMNS].Select("Name='" + columnName + "'");
            if (1 == rows.Length)
            {
                object dbValue = rows[0]["Filterable"];
                if (!CDbTools.IsNull(dbValue))
                {
                    string val = Convert.ToString(dbValue);
                    // For example, "1" gives true and true, "FALSE" gives true and false, and a
                    // NULL property gives false and false.
                    isFilterable = (!val.Equals("false", StringComparison.InvariantCultureIgnoreCase)
                        && !val.Equals("0"));
                    return true;
                }
                return false;
            }
            throw new InvalidOperationException();
        }

		#region Protected
		/// <summary>
		/// A column is visible unless its property says otherwise. NULL, which the LEFT JOIN yields
		/// when the property is not set, counts as browsable. Only "false" in any case, or exactly
		/// "0", hides a column.
		/// </summary>
		protected bool IsBrowsable(object dbValue)
		{
			if (!CDbTools.IsNull(dbValue))
			{
				string val = Convert.ToString(dbValue);
				if (val.Equals("false", StringComparison.InvariantCultureIgnoreCase)
					|| val.Equals("0"))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Uses the opposite default to IsBrowsable: a missing property means not default. Any
		/// value other than "false" or "0" marks the column as default.
		/// </summary>
		private bool IsDefault(object dbValue)
		{
			if (!CDbTools.IsNull(dbValue))
			{
				string val = Convert.ToString(dbValue);
				if (!val.Equals("false", StringComparison.InvariantCultureIgnoreCase)
					&& !val.Equals("0")) 
					return true;
			}
			return false;
		}

        /// <summary>
        /// Builds a query that lists every column of the named view from
        /// INFORMATION_SCHEMA.COLUMNS. OrderNr comes from COLUMNPROPERTY's ColumnID. Each PP_
        /// extended property of the dbo view's columns is left-joined, so a column without that
        /// property still appears with NULL. The aliases match the field names that the lookup
        /// methods read.
        /// </summary>
        protected string SelectCommand_Columns(string ViewName)
        {
            // Null becomes an empty name, and each single quote is doubled so the name stays
            // inside the SQL string literals. For example, A'B becomes A''B.
            ViewName = (ViewName ?? string.Empty).Replace("'", "''");
            // The COLLATE clause makes each property join case- and accent-insensitive on the
            // column name.
            return "SELECT c.COLUMN_NAME AS Name, COLUMNPROPERTY(OBJECT_ID(c.TABLE_SCHEMA + '.' + c.TABLE_NAME), c.COLUMN_NAME, 'ColumnID') AS OrderNr, c.DATA_TYPE as DataType, tableIsDefault.value AS IsDefault, tableCategoryNameID.value AS CategoryNameID, tableResourceNameID.value AS ResourceNameID, tablePropOrder.value AS PropOrder, tableConverter.value AS Converter, tableBrowsable.value AS Browsable, tableIconID.value AS IconID, tableFilterable.value AS Filterable " +
                    "FROM INFORMATION_SCHEMA.COLUMNS AS c LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_IsDefault', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableIsDefault ON " +
                    "c.COLUMN_NAME = tableIsDefault.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_CategoryNameID', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableCategoryNameID ON " +
                    "c.COLUMN_NAME = tableCategoryNameID.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_ResourceNameID', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableResourceNameID ON " +
                    "c.COLUMN_NAME = tableResourceNameID.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_PropOrder', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tablePropOrder ON " +
                    "c.COLUMN_NAME = tablePropOrder.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_Converter', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableConverter ON " +
                    "c.COLUMN_NAME = tableConverter.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_Browsable', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableBrowsable ON " +
                    "c.COLUMN_NAME = tableBrowsable.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_IconID', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableIconID ON " +
                    "c.COLUMN_NAME = tableIconID.objname COLLATE Latin1_General_CI_AI LEFT OUTER JOIN " +
                    "::fn_listextendedproperty('PP_Filterable', 'schema', 'dbo', 'view', '" + ViewName + "', 'COLUMN', NULL) AS tableFilterable ON " +
                    "c.COLUMN_NAME = tableFilterable.objname COLLATE Latin1_General_CI_AI " +
                    "WHERE c.TABLE_NAME = '" + ViewName + "'";
        }

		/// <summary>
		/// Returns true when the given table already has rows. Otherwise it returns whatever
		/// CStoredProcedures.CreateAndFillSelectedRootObjectTable returns for this database.
		/// </summary>
		protected bool ExistTempTable(DataTable tempTable)
		{
			int count = tempTable.Rows.Count;
			return count > 0 ?
				true :
				CStoredProcedures.CreateAndFillSelectedRootObjectTable(Database, null, null, null, false);
		}
		#endregion

		#region Static
        /// <summary>
        /// Classifies the objects a view lists. It reads the ObjectName of the first row from
        /// tabObject right-joined to the view on ObjectID. A "PlanningUnit" result is refined to
        /// "Stack" or "Caster" by counting planning units whose production facility has particular
        /// type ids. Otherwise the name is returned as read.
        /// </summary>
        public static string FetchObjectName(CDatabase database, string viewName)
        {
            // Arguments are checked before any connection is opened.
            if (null == database || string.IsNullOrEmpty(viewName))
                throw new ArgumentNullException();

            string objectType = string.Empty;
            try
            {
                database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(database);

                cmd.CommandText = "SELECT TOP (1) tabObject.ObjectName " +
                    "FROM tabObject RIGHT OUTER JOIN " +
                    viewName + " ON tabObject.ObjectID = " + viewName + ".ObjectID";
                TIMStackFrame.WriteLine(cmd.CommandText);

                objectType = CDbTools.GetSafeString(cmd.ExecuteScalar());

                // The comparison is ordinal and case-sensitive, so only the exact text
                // "PlanningUnit" triggers the refinement.
                if ("PlanningUnit" == objectType)
                {
                    cmd.CommandText = "SELECT COUNT(dbo.tabAttribProductionFacility.ProductionFacilityTyp) AS Count " +
                        "FROM " + viewName + " INNER JOIN " +
                        "dbo.tabAttribPlanningUnit ON " + viewName + ".ObjectID = dbo.tabAttribPlanningUnit.ObjectID INNER JOIN " +
                        "dbo.tabAttribProductionFacility ON dbo.tabAttribPlanningUnit.ProductionFacilityID = dbo.tabAttribProductionFacility.ObjectID " +
                        "WHERE (dbo.tabAttribProductionFacility.ProductionFacilityTyp = '0fc909b4-ece4-433f-918d-a5b602f561fc')";
                    TIMStackFrame.WriteLine(cmd.CommandText);

                    int count = CDbTools.GetSafeInt(cmd.ExecuteScalar());

                    // The Stack test runs first and wins, so the Caster query runs only when no
                    // Stack facility matched.
                    if (count > 0)
                    {
                        objectType = "Stack";
                    }
                    else
                    {
                        cmd.CommandText = "SELECT  COUNT(dbo.tabAttribProductionFacility.ProductionFacilityTyp) AS Count " +
                            "FROM " + viewName + " INNER JOIN " +
                            "dbo.tabAttribPlanningUnit ON " + viewName + ".ObjectID = dbo.tabAttribPlanningUnit.ObjectID INNER JOIN " +
                            "dbo.tabAttribProductionFacility ON dbo.tabAttribPlanningUnit.ProductionFacilityID = dbo.tabAttribProductionFacility.ObjectID " +
                            "WHERE  " +
                            "(dbo.tabAttribProductionFacility.ProductionFacilityTyp = '27c8b6dd-09eb-4071-b5e3-ffa001eae855') OR " +
                            "(dbo.tabAttribProductionFacility.ProductionFacilityTyp = '9548fc2a-2c09-4e84-8570-7f1721c89d83')";
                        TIMStackFrame.WriteLine(cmd.CommandText);
                        count = CDbTools.GetSafeInt(cmd.ExecuteScalar());
                        if (count > 0)
                        {
                            objectType = "Caster";
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any exception from connecting, querying or converting yields an empty string,
                // the same value the method starts with.
                objectType = string.Empty;
            }
            finally
            {
                // Disconnect runs on every path, including when Connect itself threw.
                database.Disconnect();
            }
            return objectType;
        }
		#endregion

        /// <summary>
        /// Holds the last list that CreateSelectColumns built. A later call with a null filter
        /// reuses it instead of rebuilding viewName.*.
        /// </summary>
        private string ColumnsFilterString
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a SELECT column list. Every non-browsable column comes first, then each requested
        /// column that has a browsable metadata row, all qualified as viewName.[name] and joined
        /// with ", ". For example, hidden ObjectID with filter {Name, Unknown} and a browsable Name
        /// gives "V.[ObjectID], V.[Name]". A requested name without a metadata row is dropped.
        /// </summary>
        protected string CreateSelectColumns(string viewName, String[] columnsFilter)
        {
            if (null == columnsFilter)
            {
                if (String.IsNullOrEmpty(ColumnsFilterString))
                    ColumnsFilterString = viewName + ".*";
                return ColumnsFilterString;
            }

            var defaultColumns = DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>().Where(row => !IsBrowsable(row["Browsable"])).Select(row => CDbTools.GetSafeStringEmpty(row["Name"]));

            ColumnsFilterString = String.Empty;
            // The separator is empty for the first entry and ", " afterwards, so the list has no
            // leading comma.
            String seperator = String.Empty;
            foreach (String DefaultCol in defaultColumns)
            {
                ColumnsFilterString += seperator;
                ColumnsFilterString += viewName + ".[" + DefaultCol + "]";
                if (String.IsNullOrEmpty(seperator))
                    seperator = ", ";
            }

            // The metadata rows drive the join, so requested columns come out in metadata order,
            // not in the order of columnsFilter. A name repeated in the filter is emitted twice.
            var columns = (from tmp in (from col in DataSet.Tables[TABLE_COLUMNS].Rows.Cast<DataRow>()
                                        join column in columnsFilter.Cast<string>()
                                        on col.Field<string>("Name") equals column
                                        select new
                                        {
                                            col,
                                            column
                                        })
                           where IsBrowsable(tmp.col["Browsable"])
                           select tmp.column);

            foreach (String col in columns)
            {
                ColumnsFilterString += seperator;
                ColumnsFilterString += viewName + ".[" + col + "]";
                if (String.IsNullOrEmpty(seperator))
                    seperator = ", ";
            }
            // With no hidden columns and no matching requests, the result is an empty string.
            return ColumnsFilterString;
        }

        public void FillColumns(string ViewName)
        {
            IDbDataAdapter dbAdapter = CDbConnection.NewSqlDataAdapter();
            // The adapter names its first result "Table". The mapping sends it into TABLE_COLUMNS
            // so the lookups find it by name.
            dbAdapter.TableMappings.Add("Table", TABLE_COLUMNS);
            dbAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
            dbAdapter.SelectCommand.CommandText = SelectCommand_Columns( ViewName );
            TIMStackFrame.WriteLine(dbAdapter.SelectCommand.CommandText);
            // Fill adds rows to an existing Columns table. Filling again for a view without Clear
            // gives duplicate Name rows, and the single-match lookups then throw.
            dbAdapter.Fill(DataSet);
        }

        #region IObjectDataSource Members
        /// <summary>
        /// Chooses columns, fetches new values for them from the provider, and returns how many
        /// rows ended up Modified. A null or empty columnFilter means all data-table columns.
        /// Otherwise only filter names that exist in the table are used, in table column order.
        /// </summary>
        int IObjectDataSource.UpdateData(List<Guid> objectFilter, List<string> columnFilter, IObjectValueProvider valueProvider)
        {
            if (null == valueProvider)
                throw new ArgumentNullException();

            List<String> useColumns = null;
            if (null == columnFilter || columnFilter.Count == 0)
            {
                useColumns = (from col in DataSet.Tables[TableName].Columns.Cast<DataColumn>()
                              select col.ColumnName).ToList();
            }
            else
            {
                useColumns = (from col in DataSet.Tables[TableName].Columns.Cast<DataColumn>()
                              join name in columnFilter on col.ColumnName equals name
                              select name).ToList();
            }

            // remove columns for which no value is supported by the provider
            var supportedColumns = useColumns.Where( colName => valueProvider.GetItemValueSupported( ObjectName, colName )).ToList();

            if (null == supportedColumns || supportedColumns.Count() == 0)
                return 0;
			
			if (null != objectFilter && objectFilter.Count > 0)
            {
                // only process selected dataRows
                var dataRows = (from row in DataSet.Tables[TableName].Rows.Cast<DataRow>()
                               join id in objectFilter on row.Field<Guid>("ObjectID") equals id
                               select row).ToList<DataRow>();
                foreach (DataRow row in dataRows)
                {
                    this.UpdateRow( row, supportedColumns, valueProvider );
                }
            }
            else
            {
                // update all datarows
                foreach (DataRow row in DataSet.Tables[TableName].Rows)
                {
                    this.UpdateRow( row, supportedColumns, valueProvider );
                }
            }
            supportedColumns.Clear();

            int count = 0;
            // GetChanges counts every Modified row, including rows modified earlier and not yet
            // accepted. For example, three rows where the provider changes two give 2.
            DataTable dataTbl = DataSet.Tables[TableName].GetChanges(DataRowState.Modified);
            if (null != dataTbl)
            {
                count = dataTbl.Rows.Count;
                // AcceptChanges resets the row states, so the next call counts only its own
                // changes. This happens only when something was modified.
                if (count > 0)
                    DataSet.Tables[TableName].AcceptChanges();
            }
            return count;
        }

        /// <summary>
        /// For each column, copies the provider's value for this row's ObjectID, or DBNull when the
        /// provider has none. A cell is assigned only when it differs, which keeps rows whose
        /// values already match out of the Modified count. The comparison is object.Equals on boxed
        /// values.
        /// </summary>
        private void UpdateRow( DataRow row, List<string> cNames, IObjectValueProvider valueProvider )
        {
            Guid id = CDbTools.GetSafeGuid( row["ObjectID"] );
            object newValue;
            
            foreach( string cName in cNames)
            {
                if( valueProvider.TryGetItemValue( id, ObjectName, cName, out newValue ) )
                {
                    if (!row[cName].Equals(newValue))
                    {
                        row[cName] = newValue;
                    }
                }
                else
                {
                    if (!row[cName].Equals(DBNull.Value))
                    {
                        row[cName] = DBNull.Value;
                    }
                }
            }
        }

        #endregion
    }
}
