/*
 * Loads, as soon as it is constructed, rows joining each object in the table-valued parameter
 * @tempTable with its linked assembly phases, and lets callers read them by index. FillData runs
 * the query into the table TrackArrangerData, and ReadElementPhaseAt checks and reads one row of
 * it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;
using Microsoft.SqlServer.Types;


namespace Dormebex.Talrinix.Logistics.DbCore.Views
{
    public class TrackArrangerSet:CDbSet
    {
        public TrackArrangerSet(CDatabase database):
            base(database)
        {
            FillData();
        }
        /// <summary>
        /// Guards against calls before the table exists and against indexes outside 0 to Count
        /// minus 1, then reads the four values with the CDbTools GetSafe helpers; the out values
        /// are set even when the result is false, which happens when PhaseID reads as Guid.Empty.
        /// </summary>
        public Boolean ReadElementPhaseAt(int index, out Guid objectID, out Guid phaseID, out DateTime startDate, out int progress)
        {
            if (DataSet.Tables == null || DataSet.Tables[TableName] == null)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            DataTable table = DataSet.Tables[TableName];

            if (index < 0 || index >= table.Rows.Count)
            {
                throw new IndexOutOfRangeException();
            }

            DataRow row = table.Rows[index];

            objectID = CDbTools.GetSafeGuid(row["ObjectID"]);
            phaseID = CDbTools.GetSafeGuid(row["PhaseID"]);
            startDate = CDbTools.GetSafeDateTime(row["StartDate"]);
            progress = CDbTools.GetSafeInt(row["Progress"]);

            return phaseID != Guid.Empty;
        }


        private void FillData()
        {
            // Nothing is loaded when Session is null.
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    // Earlier tables are cleared so repeated fills do not leave stale tables in
                    // the DataSet.
                    DataSet.Tables.Clear();
                }

                try
                {
                    Guid assemblyPhaseTypeId = Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.AssemblyPhase);

                    Database.Connect();

                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    // The right outer join keeps every object from @tempTable even when no
                    // assembly phase matches it, and rows are ordered by phase start date, then
                    // PhaseID, then Progress.
                    sqlDataAdapter.SelectCommand.CommandText = 
                        "SELECT tt.ObjectID, trp.RelationObjectID AS PhaseID, tp.StartDate, tpe.Progress, tp.PhaseTypeID "
                        + "FROM   tabRelation AS trp INNER JOIN "
                        + "tabAttribPhase AS tp ON trp.RelationObjectID = tp.ObjectID AND tp.PhaseTypeID = @phaseTypeID INNER JOIN "
                        + "tabRelation AS tre ON trp.ObjectID = tre.ObjectID AND trp.RelationName = N'PhaseElement-Phase' INNER JOIN "
                        + "tabAttribPhaseElement AS tpe ON trp.ObjectID = tpe.ObjectID RIGHT OUTER JOIN "
                        + "@tempTable AS tt ON tre.RelationObjectID = tt.ObjectID AND tre.RelationName = N'PhaseElement-Element' "  
                        + "ORDER BY tp.StartDate, PhaseID, tpe.Progress";

                    sqlDataAdapter.SelectCommand.Parameters.Add(
                        CDbConnection.NewSqlParameter("@phaseTypeID", SqlDbType.UniqueIdentifier, assemblyPhaseTypeId));

                    // @tempTable is passed as a structured, table-valued parameter, so its
                    // TypeName must name the server type dbo.tempTORFlag.
                    sqlDataAdapter.SelectCommand.Parameters.Add(
                        CDbConnection.NewSqlParameter("@tempTable",     SqlDbType.Structured, Database.TempTORFlagTable));
                    
                    ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempTORFlag";

                    TableName = "TrackArrangerData";

                    // Fill names the first result set Table; this mapping stores it under
                    // TableName, where ReadElementPhaseAt looks for it.
                    sqlDataAdapter.TableMappings.Add("Table", TableName);

                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);

                    sqlDataAdapter.Fill(DataSet);
                }
                catch(Exception exc)
                {
                    // Errors, including a failed phase type lookup before Connect, go to
                    // CDbTools.DelegateException.
                    CDbTools.DelegateException(exc, "TrackArrangerSet initialization failed");
                }
                finally
                {
                    // Disconnect is attempted whatever happened above, and any error it raises is
                    // dropped.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch(Exception)
                    {
                    }
                }
            }
        }
    }
}
