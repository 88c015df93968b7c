/*
 * Loads elements for a set of IDs together with their topology hierarchy and answers
 * tree-navigation queries from the result. FillData first runs the InitializeTopologyHierarchy
 * stored procedure, then sends one batch whose result sets are mapped to four tables: element
 * rows, hierarchy pairs, a child count per parent, and navigator details per parent. The last
 * three tables are requested only when the procedure returns 0. GetRows, SelectCount, GetRoots,
 * IsHierarchyParentElement and GetChilds read those tables. ReloadData repeats the load with the
 * stored temp table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class TopologyDataSource : BaseObjectDataSource
    {
        /// <summary>
        /// The element view, used both for column info and for the element query.
        /// </summary>
        public const string ON_VIEW_NAME = "onElement";

        // Table names!
        private const string TABLE_HIERARCHY = "Hierarchy";
        private const string TABLE_COUNTS = "Counts";
        private const string TABLE_NAVIGATOR = "Navigator";
        /// <summary>
        /// Kept so that ReloadData can repeat the load.
        /// </summary>
        private DataTable temporaryTable;

        public TopologyDataSource(CDatabase database, DataTable tempTable, string sortColumns, string[] columnsFilter)
            : base(database, sortColumns)
        {
            temporaryTable = tempTable;
            FillData(temporaryTable, columnsFilter);
        }

        public override string ViewName
        {
            get { return ON_VIEW_NAME; }
        }

        public override string ObjectName
        {
            get { return "Element"; }
        }

        public override DataTable SelectDistinct(string column, string criterion, string sort)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// criterion is a single parent ID. Returns that parent's child count from the Counts
        /// table, or 0 when the parent has no row; a parent with three hierarchy rows returns 3.
        /// </summary>
        public override int SelectCount(string criterion)
        {
            string expr = "ParentID='" + criterion + "'";
            DataRow[] rows = DataSet.Tables[TABLE_COUNTS].Select(expr);
            if (rows.Length == 1)
            {
                return CDbTools.GetSafeInt(rows[0]["Count"]);
            }
            return 0;
        }

        /// <summary>
        /// filter - IDs as string, separator is a space!
        /// </summary>
        public override DataRow[] GetRows(string filter)
        {
            if (String.IsNullOrEmpty(filter))
                return DataSet.Tables[TABLE_OBJECTS].Select();

            // For the filter "a b", the expression becomes (ParentID='a') OR (ParentID='b').
            string[] parentIDs = filter.Split(' ');

            string separator = String.Empty;
            string expr = String.Empty;
            foreach (string parentID in parentIDs)
            {
                expr += separator;
                expr += "(ParentID='" + parentID.ToString() + "')";
                separator = " OR ";
            }

            // The Hierarchy table exists only when the stored procedure returned 0; otherwise no
            // children can be found.
            if (DataSet.Tables[TABLE_HIERARCHY] == null)
                return new DataRow[0];

            // 1. query!
            DataRow[] rows = DataSet.Tables[TABLE_HIERARCHY].Select(expr);
            // When the matches cover as many distinct objects as the element table holds, the
            // whole table is returned and the matching loop is skipped.
            if (rows.Select(r => CDbTools.GetSafeGuid(r["ObjectID"])).Distinct().Count() == DataSet.Tables[TABLE_OBJECTS].Rows.Count)
            {
                return DataSet.Tables[TABLE_OBJECTS].Select();
            }

            // Remember all our elements!
            List<Guid> elements = new List<Guid>(rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                elements.Add(CDbTools.GetSafeGuid(rows[i]["ObjectID"]));
            }

            // The result has one slot per hierarchy match and keeps the element table's row order.
            rows = new DataRow[elements.Capacity];
            for (int i = 0, j = 0; i < DataSet.Tables[TABLE_OBJECTS].Rows.Count; i++)
            {
                Guid guid = CDbTools.GetSafeGuid(DataSet.Tables[TABLE_OBJECTS].Rows[i]["ObjectID"]);
                int at = elements.IndexOf(guid);
                if (at != -1)
                {
                    rows[j++] = DataSet.Tables[TABLE_OBJECTS].Rows[i];
                    // Each found ID is removed from the list, so the scan stops as soon as all of
                    // them are matched.
                    elements.RemoveAt(at);
                    if (elements.Count == 0)
                        break;
                }
            }
            return rows;
        }

        public override void ReloadData()
        {
            FillData(temporaryTable, null);
        }

        private void Populate()
        {
            throw new NotSupportedException();
        }

        // Filled with relations
        private void FillData(DataTable tempTable, string[] columnsFilter)
        {
            // Without a session nothing is loaded, and the DataSet is left unchanged.
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    // Old tables are removed so that the mappings below create fresh ones on each
                    // load.
                    DataSet.Tables.Clear();
                }

                try
                {
                    Database.Connect();

                    // Fill columns info
                    FillColumns(ON_VIEW_NAME);

                    if (tempTable != null && ExistTempTable(tempTable))
                    {
                        #region Hierarchy

                        Database.Connect();

                        // Fills Database.TempTopologyHierarchyTable from the input IDs and the
                        // project's navigator table. A result of 0 is treated as success; any
                        // other value limits the batch to the element query.
                        int initFailed = CStoredProcedures.InitializeTopologyHierarchy(
                            Database, tempTable,
                            Database.TempNavigator3DTableForProject,
                            ON_VIEW_NAME,
                            Database.TempTopologyHierarchyTable);

                        // All three table-valued parameters are added even when the batch uses
                        // only @tempTable. Each TypeName must name the matching table type on the
                        // server.
                        sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);

                        // Get all rows!
                        sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(initFailed, columnsFilter);
                        // TempTableFlag
                        sqlDataAdapter.SelectCommand.Parameters.Add(
                            CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, tempTable));
                        ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempTORFlag";
                        // Navigator
                        sqlDataAdapter.SelectCommand.Parameters.Add(
                            CDbConnection.NewSqlParameter("@navigatorTable", SqlDbType.Structured, Database.TempNavigator3DTableForProject));
                        ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@navigatorTable"]).TypeName = "dbo.tempNavigator3D";
                        // TopologyHierarchy
                        sqlDataAdapter.SelectCommand.Parameters.Add(
                            CDbConnection.NewSqlParameter("@TopologyHierarchyTable", SqlDbType.Structured, Database.TempTopologyHierarchyTable));
                        ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@TopologyHierarchyTable"]).TypeName = "dbo.tempTopology";

                        // Result sets are mapped by position, so the SELECTs in
                        // CreateSelectCommand must come in the order elements, hierarchy, counts,
                        // navigator.
                        sqlDataAdapter.TableMappings.Clear();
                        sqlDataAdapter.TableMappings.Add("Table", TABLE_OBJECTS);
                        sqlDataAdapter.TableMappings.Add("Table1", TABLE_HIERARCHY);
                        sqlDataAdapter.TableMappings.Add("Table2", TABLE_COUNTS);
                        sqlDataAdapter.TableMappings.Add("Table3", TABLE_NAVIGATOR);

                        // Execute
                        TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);

                        sqlDataAdapter.Fill(DataSet);

                        // Points TableName at the element table for members that look data up
                        // through it.
                        TableName = TABLE_OBJECTS;

                        // Clear the temp table afterwards
                        if (initFailed == 0)
                        {
                            // The hierarchy rows are now in the DataSet, so the shared in-memory
                            // parameter table is emptied for the next load.
                            Database.TempTopologyHierarchyTable.Clear();
                        }
                        #endregion
                    }
                }
                catch (Exception exception)
                {
                    CDbTools.DelegateException(exception, "CDbSet.Populate() method failed");
                }
                finally
                {
                    try
                    {
                        // Disconnect errors are swallowed so that cleanup never throws out of
                        // FillData.
                        Database.Disconnect();
                    }
                    catch (Exception) { }
                }
            }
        }

        private string CreateSelectCommand(int initFailed, string[] columnsFilter)
        {
            string selectCommand = SelectCommand_Elements(columnsFilter);

            if (initFailed == 0)
            {
                // The semicolon before the navigator query is needed because a statement that
                // starts with a WITH clause must follow a terminated statement.
                selectCommand += " " + SelectCommand_Hierarchy() + " " + SelectCommand_HierarchyCount()
                    + "; " + SelectCommand_Navigator();
            }
            return selectCommand;
        }

        private string SelectCommand_Elements(string[] columnsFilter)
        {
            // Restricts the view's rows to the IDs in @tempTable.
            return "SELECT " + CreateSelectColumns(ON_VIEW_NAME, columnsFilter) + " "
                + "FROM " + ON_VIEW_NAME + " INNER JOIN "
                + "@tempTable t ON " + ON_VIEW_NAME + ".ObjectID = t.ObjectID ";
        }

        private string SelectCommand_Hierarchy()
        {
            return "SELECT * FROM @TopologyHierarchyTable";
        }

        private string SelectCommand_HierarchyCount()
        {
            // Produces one row per parent with its number of child rows, which SelectCount reads.
            return
                "SELECT ParentID, Count(ParentID) AS Count "
                + "FROM " + "@TopologyHierarchyTable"
                + " GROUP BY ParentID";
        }

        private string SelectCommand_Navigator()
        {
            // Produces one row per distinct parent in the hierarchy, with its navigator details. A
            // parent missing from @navigatorTable gets nulls from the outer join, including a null
            // ParentID, so GetRoots returns it as well.
            return
                "WITH ElementTree(ParentID) "
                + "AS "
                + "( "
                + "SELECT DISTINCT ParentID "
                + "FROM @TopologyHierarchyTable "
                + ") "
                + "SELECT et1.ParentID AS ObjectID, "
                + "nt.ParentID, "
                + "nt.Name, "
                + "nt.AppFlag, "
                + "nt.IconID, nt.DrawingNr, "
                + "nt.OrderNr "
                + "FROM ElementTree AS et1 LEFT OUTER JOIN "
                + "@navigatorTable nt ON et1.ParentID = nt.ObjectID";
        }
        
        public DataRow[] GetRoots()
        {
            // Roots are the navigator rows that have no parent.
            return DataSet.Tables[TABLE_NAVIGATOR].Select("ParentID IS NULL");
        }

        public bool IsHierarchyParentElement(Guid objectID)
        {
            // True when at least one navigator row names objectID as its parent.
            DataRow[] rows = DataSet.Tables[TABLE_NAVIGATOR].Select("ParentID" + "='" + objectID.ToString() + "'");
            return (rows.Length > 0);
        }

        public DataRow[] GetChilds(Guid parentID)
        {
            // Uses the same filter as IsHierarchyParentElement, with the rows ordered by OrderNr.
            return DataSet.Tables[TABLE_NAVIGATOR].Select("ParentID" + "='" + parentID.ToString() + "'", "OrderNr");
        }
    }
}
