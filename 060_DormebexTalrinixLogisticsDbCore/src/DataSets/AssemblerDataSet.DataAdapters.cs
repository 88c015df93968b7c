/*
 * Answers questions about phases and elements from the DataSet's loaded tables, keeps a local
 * cache of element descriptions, and builds SqlDataAdapters that write rows of tabObject,
 * tabRelation, tabAttribGeneral, tabAttribPhase and tabAttribPhaseElement back to SQL Server. The
 * lookups use DataTable.Select with filter strings built from a Guid's text, so they see only rows
 * already in memory and never query the database. Each adapter property builds a fresh adapter and
 * fresh commands every time it is read, with each parameter bound to a source column. Current row
 * values fill VALUES and SET clauses, and Original values fill WHERE clauses. Insert/update and
 * delete commands sit on separate adapters, so a caller must hand each adapter only rows whose
 * state has a matching command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource, IAttribPhaseDataSource, IAttribPhaseElementDataSource
    {
        /// <summary>
        /// Returns true when objectID is the RelationObjectID of at least one "PhaseElement-Phase"
        /// row in tabRelation. With filterElements set, one of those rows' ObjectID must also own a
        /// "PhaseElement-Element" row whose RelationObjectID is listed in ElementFilter. Example:
        /// row A (ObjectID P, RelationObjectID objectID, "PhaseElement-Phase") and row B (ObjectID
        /// P, RelationObjectID E, "PhaseElement-Element") give true when E is in ElementFilter and
        /// false when it is not.
        /// </summary>
        public bool IsPhaseParentPhaseElement(Guid objectID, bool filterElements)
        {
            // The Guid's text is placed in quotes inside the filter expression, and the relation
            // name is a fixed literal, so only objectID decides which rows match.
            DataRow[] rowsToElements = DataSet.Tables["tabRelation"].Select("RelationObjectID='" + objectID.ToString() + "' AND RelationName='" + "PhaseElement-Phase" + "'");
            if (filterElements)
            {
                // Each first-step match is joined to every tabRelation row that shares its
                // ObjectID. FirstOrDefault yields Guid.Empty when nothing qualifies, and the
                // comparison turns that into false; an element ID that is itself Guid.Empty would
                // also read as false.
                return Guid.Empty != (from row in rowsToElements.Cast<DataRow>()
                                      join rowToElement in DataSet.Tables["tabRelation"].Rows.Cast<DataRow>() on row.Field<Guid>("ObjectID") equals rowToElement.Field<Guid>("ObjectID")
                                      where ElementFilter.Any(id => id == rowToElement.Field<Guid>("RelationObjectID"))
                                      where rowToElement.Field<String>("RelationName") == "PhaseElement-Element"
                                      select rowToElement.Field<Guid>("RelationObjectID")).FirstOrDefault();
            }
            // Reached only when filterElements is false: any matching phase relation is enough.
            return rowsToElements.Length > 0;
        }

        /// <summary>
        /// Returns true when tabAttribPhase holds at least one loaded row whose ObjectID equals
        /// objectID. An empty or unloaded table gives false.
        /// </summary>
        public bool IsPhaseElement(Guid objectID)
        {
            DataRow[] result = DataSet.Tables["tabAttribPhase"].Select("ObjectID='" + objectID.ToString() + "'");
            return result.Length > 0;
        }

        /// <summary>
        /// Adds one description row per elementID. If a row for that ID already exists, the call
        /// does nothing, and the given name, icon and type are not applied to it. The values are
        /// added by position, so the array order must match the column order of
        /// TABLE_ELEMENT_DESCRIPTION.
        /// </summary>
        public void RecordElement(Guid elementID, String name, String iconID, Guid elementTypeID)
        {
            DataRow[] rows = DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Select("ObjectID='"+elementID.ToString()+"'");
            if (rows.Length == 0)
            {
                DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Rows.Add(new object[] { elementID, name, iconID, elementTypeID});
                // AcceptChanges marks the new row, and any other pending change in this table, as
                // Unchanged. As a result, no adapter Update will send these rows to the database,
                // and the table works as a local cache.
                DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AcceptChanges();
                // Runs only when a row was actually added, so repeated calls for a known element
                // leave the item list data alone.
                ClearItemListData();
            }
        }

        /// <summary>
        /// Does the same existence check as the public overload, but takes the name, icon and type
        /// from the provider. When GetElementInfo returns false, nothing is added and
        /// ClearItemListData is not called, so the next call for that ID asks the provider again.
        /// </summary>
        private void RecordElement(Guid elementID, IDropInDataExchange elementInfoProvider)
        {
            DataRow[] rows = DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Select("ObjectID='" + elementID.ToString() + "'");
            if (rows.Length == 0)
            {
                String name;
                String iconID;
                Guid elementTypeID = Guid.Empty;
                if (elementInfoProvider.GetElementInfo(elementID, out name, out iconID, out elementTypeID))
                {
                    DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Rows.Add(new object[] { elementID, name, iconID, elementTypeID});
                    DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AcceptChanges();
                    ClearItemListData();
                }
            }
        }

        #region Database Access

        /// <summary>
        /// Each read builds a new adapter that has only an InsertCommand. It suits rows in the
        /// Added state; Update throws InvalidOperationException if it meets a Modified or Deleted
        /// row, because the matching command is null. The parameters read the Current version of
        /// ObjectID and ObjectName.
        /// </summary>
        private SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.InsertCommand.CommandType = System.Data.CommandType.Text;
                result.InsertCommand.CommandText = @"INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
                                                   "VALUES (@ObjectID, @ObjectName)";
                // Constructor arguments, in order: name, type, size 0, Input, precision and scale
                // 0, source column, row version, no null mapping, null value and empty XML schema
                // fields. With size 0, SqlClient takes the NVarChar length from the value sent.
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectName", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                return result;
            }
        }

        /// <summary>
        /// Deletes a tabObject row only when both its original name and its original ID still
        /// match. If the stored ObjectName has changed since the row was loaded, zero rows are
        /// affected, and the adapter treats that as a concurrency conflict and raises
        /// DBConcurrencyException unless ContinueUpdateOnError is set.
        /// </summary>
        private SqlDataAdapter DeleteObjectDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.DeleteCommand.CommandType = System.Data.CommandType.Text;
                result.DeleteCommand.CommandText = @"DELETE FROM [dbo].[" + "tabObject" + "] " +
                                                   "WHERE ([ObjectName] = @Original_ObjectName) AND ([ObjectID] = @Original_ObjectID)";
                // Original versions are required here, because a Deleted row has no accessible
                // Current version.
                result.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectName", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                result.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }

        /// <summary>
        /// Carries both InsertCommand and UpdateCommand for tabRelation. It handles Added and
        /// Modified rows but has no DeleteCommand, so deleted relation rows must go through
        /// DeleteRelationDataAdapter.
        /// </summary>
        private SqlDataAdapter UpdateRelationDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.InsertCommand.CommandType = System.Data.CommandType.Text;
                result.InsertCommand.CommandText = @"INSERT INTO [dbo].[" + "tabRelation" + "] ([RelationID], [ObjectID], [RelationObjectID], [RelationName]) " +
                                                   "VALUES (@RelationID, @ObjectID, @RelationObjectID, @RelationName)";
                // RelationID is supplied from the row rather than generated by the server, so
                // every Added row must already carry its own Guid.
                result.InsertCommand.Parameters.Add(new SqlParameter("@RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@RelationObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@RelationName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationName", System.Data.DataRowVersion.Current, false, null, "", "", ""));

                result.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.UpdateCommand.CommandType = System.Data.CommandType.Text;
                // The row is located by its original RelationID, and RelationID is not in the SET
                // list. A RelationID changed in the DataRow is therefore never written, and the
                // old key stays in the database. The other columns are overwritten from Current
                // values without comparing their originals, so the last writer wins.
                result.UpdateCommand.CommandText = @"UPDATE [dbo].[" + "tabRelation" + "] " +
                                                   "SET [ObjectID] = @ObjectID, [RelationObjectID] = @RelationObjectID, [RelationName] = @RelationName " +
                                                   "WHERE ([RelationID] = @Original_RelationID)";
                result.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@RelationObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@RelationName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationName", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }
        /// <summary>
        /// Removes a tabRelation row by its original RelationID alone. If the row is already gone,
        /// zero rows are affected and the adapter reports a concurrency conflict.
        /// </summary>
        private SqlDataAdapter DeleteRelationDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.DeleteCommand.CommandType = System.Data.CommandType.Text;
                result.DeleteCommand.CommandText = @"DELETE FROM [dbo].[" + "tabRelation" + "] " +
                                                   "WHERE ([RelationID] = @Original_RelationID)";
                result.DeleteCommand.Parameters.Add(new SqlParameter("@Original_RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }
        
        /// <summary>
        /// Follows the same insert/update pattern for tabAttribGeneral, with seven inserted
        /// columns. The key AttribGeneralID comes from the DataRow, and the three user and app IDs
        /// are bound as uniqueidentifier.
        /// </summary>
        private SqlDataAdapter UpdateAttribGeneralDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.InsertCommand.CommandType = System.Data.CommandType.Text;
                result.InsertCommand.CommandText = @"INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description], [UserRoleID], [UserID], [AppID]) " +
                                                   "VALUES (@AttribGeneralID, @ObjectID, @Name, @Description, @UserRoleID, @UserID, @AppID)";
                result.InsertCommand.Parameters.Add(new SqlParameter("@AttribGeneralID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribGeneralID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Name", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@UserRoleID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "UserRoleID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "UserID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@AppID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AppID", System.Data.DataRowVersion.Current, false, null, "", "", ""));

                result.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.UpdateCommand.CommandType = System.Data.CommandType.Text;
                // Keyed on the original AttribGeneralID, which is not in the SET list. The six
                // other columns are overwritten from the row's Current values. A DBNull in a row
                // is sent as SQL NULL, so the table's nullability decides whether that succeeds.
                result.UpdateCommand.CommandText = @"UPDATE [dbo].[" + "tabAttribGeneral" + "] " +
                                                   "SET [ObjectID] = @ObjectID, [Name] = @Name, [Description] = @Description, [UserRoleID] = @UserRoleID, [UserID] = @UserID, [AppID] = @AppID " +
                                                   "WHERE ([AttribGeneralID] = @Original_AttribGeneralID)";
                result.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Name", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@UserRoleID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "UserRoleID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "UserID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@AppID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AppID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribGeneralID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribGeneralID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }
        /// <summary>
        /// Deletes a tabAttribGeneral row by its original key only. As with the other delete
        /// adapters, a missing row gives zero affected rows and a concurrency error.
        /// </summary>
        private SqlDataAdapter DeleteAttribGeneralDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.DeleteCommand.CommandType = System.Data.CommandType.Text;
                result.DeleteCommand.CommandText = @"DELETE FROM [dbo].[" + "tabAttribGeneral" + "] " +
                                                   "WHERE ([AttribGeneralID] = @Original_AttribGeneralID)";
                result.DeleteCommand.Parameters.Add(new SqlParameter("@Original_AttribGeneralID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribGeneralID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }


        /// <summary>
        /// Writes tabAttribPhase rows, with Nr and Color bound as int and the three dates bound as
        /// SQL datetime. SqlClient rejects DateTime values earlier than 1753 for that type when the
        /// command runs, so a row holding DateTime.MinValue fails on insert or update rather than
        /// being stored.
        /// </summary>
        private SqlDataAdapter UpdateAttribPhaseDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.InsertCommand.CommandType = System.Data.CommandType.Text;
                result.InsertCommand.CommandText = @"INSERT INTO [dbo].[" + "tabAttribPhase" + "] ([AttribPhaseID], [ObjectID], [Nr], [StartDate], [EndDate], [ProductionDate], [PhaseTypeID], [Color]) " +
                                                   "VALUES (@AttribPhaseID, @ObjectID, @Nr, @StartDate, @EndDate, @ProductionDate, @PhaseTypeID, @Color)";
                result.InsertCommand.Parameters.Add(new SqlParameter("@AttribPhaseID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Nr", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Nr", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "StartDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "EndDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ProductionDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "ProductionDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@PhaseTypeID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "PhaseTypeID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Color", System.Data.DataRowVersion.Current, false, null, "", "", ""));

                result.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.UpdateCommand.CommandType = System.Data.CommandType.Text;
                // Uses the same key rule as the other update commands: the original AttribPhaseID
                // finds the row, and every other column, including ObjectID, is replaced from the
                // row's Current values.
                result.UpdateCommand.CommandText = @"UPDATE [dbo].[" + "tabAttribPhase" + "] " +
                                                   "SET [ObjectID] = @ObjectID, [Nr] = @Nr, [StartDate] = @StartDate, [EndDate] = @EndDate, [ProductionDate] = @ProductionDate, [PhaseTypeID] = @PhaseTypeID , [Color] = @Color " +
                                                   "WHERE ([AttribPhaseID] = @Original_AttribPhaseID)";
                result.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Nr", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Nr", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "StartDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "EndDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@ProductionDate", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "ProductionDate", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@PhaseTypeID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "PhaseTypeID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Color", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribPhaseID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }
        /// <summary>
        /// Removes a tabAttribPhase row by its original AttribPhaseID. Any related tabRelation rows
        /// are not touched by this command.
        /// </summary>
        private SqlDataAdapter DeleteAttribPhaseDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.DeleteCommand.CommandType = System.Data.CommandType.Text;
                result.DeleteCommand.CommandText = @"DELETE FROM [dbo].[" + "tabAttribPhase" + "] " +
                                                   "WHERE ([AttribPhaseID] = @Original_AttribPhaseID)";
                result.DeleteCommand.Parameters.Add(new SqlParameter("@Original_AttribPhaseID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }


        /// <summary>
        /// Unlike the other adapters, the table name here has no [dbo] prefix, so the server
        /// resolves it through the default schema of the connection's user. Progress is bound as
        /// int and Date as datetime, which has the same 1753 lower limit.
        /// </summary>
        private SqlDataAdapter UpdateAttribPhaseElementDataAdapter
        {
            get
            {
                SqlDataAdapter result = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                result.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.InsertCommand.CommandType = System.Data.CommandType.Text;
                result.InsertCommand.CommandText = @"INSERT INTO [" + "tabAttribPhaseElement" + "] ([AttribPhaseElementID], [ObjectID], [Progress], [Date]) " +
                                                   "VALUES (@AttribPhaseElementID, @ObjectID, @Progress, @Date)";
                result.InsertCommand.Parameters.Add(new SqlParameter("@AttribPhaseElementID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseElementID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Progress", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Progress", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.InsertCommand.Parameters.Add(new SqlParameter("@Date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "Date", System.Data.DataRowVersion.Current, false, null, "", "", ""));

                result.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                result.UpdateCommand.CommandType = System.Data.CommandType.Text;
                // Finds the row by its original AttribPhaseElementID and overwrites ObjectID,
                // Progress and Date from the Current values. A changed AttribPhaseElementID in the
                // DataRow is not written back.
                result.UpdateCommand.CommandText = @"UPDATE [" + "tabAttribPhaseElement" + "] " +
                                                   "SET [ObjectID] = @ObjectID, [Progress] = @Progress, [Date] = @Date " +
                                                   "WHERE ([AttribPhaseElementID] = @Original_AttribPhaseElementID)";
                result.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Progress", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Progress", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "Date", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribPhaseElementID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseElementID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return result;
            }
        }

        #endregion
    }
}
