/*
 * Loads issue rows for a given set of element IDs into an in-memory DataSet and answers grid
 * queries from it. The constructor checks its arguments and immediately runs FillData. FillData
 * first maps the input IDs to related issue IDs through the relation table, then selects the
 * view's columns for those IDs. ReloadData reruns the same step. SelectDistinct and SelectCount
 * temporarily change the table's shared DefaultView and restore it, while GetRows uses
 * DataTable.Select. Populate is overridden to throw NotSupportedException, so loading goes through
 * FillData instead.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class IssueDataSource : BaseObjectDataSource
    {
        /// <summary>
        /// Kept so that ReloadData can repeat the load with the same IDs.
        /// </summary>
        private DataTable TemporaryTable
        {
            get;
            set;
        }

        string viewName = String.Empty;
        
        /// <summary>
        /// Accepts only objectName "Issue", onlyColumns false and a non-null tempTable. Anything
        /// else throws before any database work.
        /// </summary>
        public IssueDataSource(CDatabase database, string viewName, string objectName, DataTable tempTable, bool onlyColumns, string sortColumns, string[] columnsFilter)
            : base(database, sortColumns)
        {
            if (objectName != "Issue")
                throw new ArgumentOutOfRangeException("Only Issue!");
            if (onlyColumns)
                throw new ArgumentOutOfRangeException("Only Data & Columns!");
            if (tempTable == null)
                throw new ArgumentNullException("TempTable is missing!");

            this.viewName = viewName;
            ObjectName = objectName;
            TemporaryTable = tempTable;
            FillData(TemporaryTable, columnsFilter);
        }
        
        internal override void Populate()
        {         
            throw new NotSupportedException();
        }

        // Filled with relations
        private void FillData(DataTable tempTable, string[] columnsFilter)
        {
            // Without a session nothing is loaded, and the DataSet keeps whatever it already held.
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    // Earlier results are discarded so that a reload does not add a second set of
                    // tables.
                    DataSet.Tables.Clear();
                }

                try
                {
                    // Every failure below goes to CDbTools.DelegateException instead of reaching
                    // the caller, and finally always attempts Disconnect.
                    Database.Connect();

                    // Fill columns info
                    FillColumns(viewName);
                                       
                    if (tempTable != null)
                    { 
                        // If ExistTempTable rejects the table, an InvalidOperationException ends
                        // the load through that same handler.
                        if (ExistTempTable(tempTable))
                        {
                            DataSet ds = new DataSet();
                            SqlDataAdapter sqlCommandPin = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                            sqlCommandPin.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                            // Step one: for each input ObjectID, follow its 'Element-Element'
                            // relation rows to their RelationObjectID. Then return the distinct
                            // ObjectIDs of the 'Issue-Pin' rows that share that RelationObjectID.
                            sqlCommandPin.SelectCommand.CommandText =
                                "SELECT DISTINCT r2.ObjectID " +
                                "FROM @TVPIDS  ids INNER JOIN " +
                                "     tabRelation r1 ON ids.ObjectID = r1.ObjectID INNER JOIN " +
                                "     tabRelation r2 ON r1.RelationObjectID = r2.RelationObjectID " +
                                "WHERE (r1.RelationName = 'Element-Element' AND " +
                                "  r2.RelationName = 'Issue-Pin')";

                            SqlParameter ParaTempTable = new SqlParameter("@TVPIDS", SqlDbType.Structured);
                            ParaTempTable.Direction = ParameterDirection.Input;
                            // The input table is sent as a table-valued parameter, so its columns
                            // must match the dbo.tempTORFlag type.
                            ParaTempTable.TypeName = "[dbo].[tempTORFlag]";
                            ParaTempTable.Value = tempTable;
                            sqlCommandPin.SelectCommand.Parameters.Add(ParaTempTable);
                            sqlCommandPin.Fill(ds);


                            // Step two runs on the base class's sqlDataAdapter with a 180-second
                            // command timeout. It joins the view to the IDs found in step one.
                            sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                            sqlDataAdapter.SelectCommand.CommandTimeout = 180;
                            sqlDataAdapter.SelectCommand.CommandText =
                                "SELECT " + CreateSelectColumns(viewName, columnsFilter) + " " +
                                "FROM " + viewName + " INNER JOIN " +
                                "@TVPIDS tt ON " + viewName + ".ObjectID = tt.ObjectID ";

                            SqlParameter paraTABLE_IDS = new SqlParameter("@TVPIDS", SqlDbType.Structured);
			                paraTABLE_IDS.Direction = ParameterDirection.Input;
                            paraTABLE_IDS.TypeName = "[dbo].[TVP_IDs]";
                            // The first result table of step one becomes the ID list, sent as
                            // dbo.TVP_IDs. The parameter name @TVPIDS can be reused because it
                            // belongs to a different command.
                            paraTABLE_IDS.Value = ds.Tables[0];

                            sqlDataAdapter.SelectCommand.Parameters.Add(paraTABLE_IDS);
                            sqlDataAdapter.Fill(DataSet);
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                    }
                }
                catch (Exception exception)
                {
                    CDbTools.DelegateException(exception, "IssueDataSource.FillData() method failed");
                }
                finally
                {
                    // Disconnect errors are swallowed so that cleanup never throws out of
                    // FillData.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception) { }
                }
            }
        }

        public override string ViewName
        {
            get
            {
                return viewName;
            }
        }

        public override string ObjectName
        {
            get;
            set;           
        }

        /// <summary>
        /// Returns each distinct value of column among the rows matching criterion, together with
        /// its row count. The default view's filter and sort are saved, changed for ToTable, and
        /// then restored, so the view looks unchanged after the call.
        /// </summary>
        public override DataTable SelectDistinct(string column, string criterion, string sort)
        {
            DataView defaultView = DataSet.Tables[TableName].DefaultView;
            string currentSort = defaultView.RowFilter;
            string tempSort = defaultView.Sort;
            defaultView.RowFilter = criterion;
            defaultView.Sort = String.IsNullOrEmpty(sort) ? column : sort;
            string[] columns = new string[1];
            columns[0] = column;
            DataTable tabSort = defaultView.ToTable(false, columns);
            defaultView.Sort = tempSort;
            defaultView.RowFilter = currentSort;

            // Group counter ...
            DataTable tabGroupBy = new DataTable("GroupBy");
            DataColumn originColumn = DataSet.Tables[TableName].Columns[column];
            DataColumn groupColumn = new DataColumn(originColumn.ColumnName, originColumn.DataType);
            tabGroupBy.Columns.Add(groupColumn);
            tabGroupBy.Columns.Add(new DataColumn("Count", typeof(Int32)));

            Object current = null;
            bool first = true;
            DataRow newRow = null;
            // Groups are runs of equal adjacent values in the sorted copy: values A, A, B give the
            // rows (A, 2) and (B, 1). With a sort other than column, a value split across separate
            // runs yields separate rows.
            foreach (DataRow row in tabSort.Rows)
            {
                Object column_value = row[column];
                if (first || !current.Equals(column_value))
                {
                    current = column_value;
                    first = false;

                    newRow = tabGroupBy.NewRow();
                    newRow[column] = column_value;
                    newRow["Count"] = 1;
                    tabGroupBy.Rows.Add(newRow);
                }
                else
                {
                    // newRow still refers to the row of the current run.
                    newRow["Count"] = (int)newRow["Count"] + 1;
                }                
            }
            return tabGroupBy;            
        }

        public override int SelectCount(string criterion)
        {
            int count = 0;
            // The shared DefaultView is filtered only long enough to count, and its previous
            // filter is then put back.
            DataView defaultView = DataSet.Tables[TableName].DefaultView;
            string currentSort = defaultView.RowFilter;
            defaultView.RowFilter = criterion;
            count = defaultView.Count;
            defaultView.RowFilter = currentSort;
            return count;
        }

        public override DataRow[] GetRows(string filter)
        {
            return DataSet.Tables[TableName].Select(filter);
        }

        public override void ReloadData()
        {
            // Reloads the same IDs but passes null in place of the constructor's columns filter,
            // which is not stored.
            FillData(TemporaryTable, null);
        }
    }
}
