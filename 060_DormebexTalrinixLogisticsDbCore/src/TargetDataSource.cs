/*
 * Loads the browsable target views from viewTargets once, when the object is constructed, and
 * turns each row into an ITargetObject through a caller-supplied factory. The same "Targets" table
 * also answers whether a view is known and which sort columns it uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class TargetDataSource : CDbSet
    {
        public TargetDataSource(CDatabase database)
            : base(database)
        {
            // A null Browsable counts as 'true'. OrderNr sets the row order, which CreateDbTargets
            // keeps.
            CommandText =
                  "SELECT ViewName, ResourceNameID, IconID, SortColumns, ProjectFilter, ObjectName, OrderNr "
                + "FROM viewTargets WHERE ISNULL(Browsable,'true') = 'true'  ORDER BY OrderNr";
            TableName = "Targets";
            // Populate data
            Populate();
        }

        public void Clear()
        {
            // Removes the rows but keeps the table, so CreateDbTargets returns null afterwards.
            DataSet.Clear();
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is missing or has no rows. OrderNr is
        /// not passed to the factory; only the list order reflects it.
        /// </summary>
        public List<ITargetObject> CreateDbTargets(IObjectNavigatorFactory factory)
        {
            List<ITargetObject> DbTargets = null;
            DataTable targetTable = DataSet.Tables["Targets"];
            if (targetTable != null && targetTable.Rows.Count > 0)
            {
                DbTargets = new List<ITargetObject>(targetTable.Rows.Count);
                foreach (DataRow row in targetTable.Rows)
                {
                    DbTargets.Add(
                        factory.CreateTargetObject(
                            CDbTools.GetSafeStringEmpty(row["ViewName"]),
                            CDbTools.GetSafeStringEmpty(row["ResourceNameID"]),
                            CDbTools.GetSafeStringEmpty(row["IconID"]),
                            CDbTools.GetSafeStringEmpty(row["SortColumns"]),
                            CDbTools.GetSafeStringEmpty(row["ProjectFilter"]),
                            CDbTools.GetSafeStringEmpty(row["ObjectName"]))
                        );
                }
            }
            return DbTargets;
        }

        public bool ContainsView(string viewName)
        {
            // Only exactly one matching row counts, so a duplicated ViewName gives false.
            DataRow[] rows = DataSet.Tables["Targets"].Select("ViewName='" + viewName + "'");
            return (rows.Length == 1);
        }

        public string GetViewSortColumns(string viewName)
        {
            DataRow[] rows = DataSet.Tables["Targets"].Select("ViewName='" + viewName + "'");
            // Zero or several matching rows both end in InvalidOperationException.
            if (rows.Length == 1)
            {
                return CDbTools.GetSafeStringEmpty(rows[0]["SortColumns"]);
            }
            throw new InvalidOperationException("Missing view!");
        }
    }
}
