/*
 * Keeps an in-memory copy of the module registry and writes edits back to the database. The
 * registry is the tabObject rows named 'Application' plus their tabAttribGeneral rows. The
 * constructor loads both tables in one batch, and lookups and edits then work on the DataSet. Each
 * Set or Record call ends with UpdateAll, which writes pending rows inside a transaction and then
 * accepts or rolls back the in-memory changes. Attribute-row lookups go through a one-entry cache
 * keyed by object ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class PPModuleMediator : CDbSet
    {
        /// <summary>
        /// The last row found by GetGeneralDataRow and the object ID it was found for, so repeated
        /// calls for the same module skip the DataTable search.
        /// </summary>
        private DataRow lastGeneralRow;
        private Guid lastGeneralID = Guid.Empty;

        #region ObjectIDs
        static public Guid Dormerio = new Guid("DF7239BF-9608-4ce3-B9AC-56A1A8EB48DF");
        static public Guid PP_Admin = new Guid("0E77014F-459A-4f52-A56A-F9B3867D272C");
        static public Guid PP_Viewer = new Guid("3E3B1AE3-8955-4C4E-803E-2D56A4A8E50D");
        static public Guid PP_Assembler = new Guid("45BE13EB-0B3A-487F-B140-E8D239AEF77A");
        static public Guid PP_PlugIn_Unknown = new Guid("D89D084E-E56C-41de-9F29-CD155EF5A929");
        static public Guid Dormerio_2010 = new Guid("885FAB25-DA5F-4f02-B233-43448C3F61F7");
        static public Guid Dormerio_2011 = new Guid("F3BA324E-9870-4593-9F98-8B937208DD8D");
        static public Guid Dormerio_2012 = new Guid("BFCDB2AB-1367-4443-812C-78D7E9071A21");
        static public Guid Dormerio_2014 = new Guid("58E0B9A4-09F6-4523-AF92-15CD44C1A6B1");
        #endregion
        /// <summary>
        /// Loads the data at once, so an instance reflects the database as of its construction and
        /// is not reloaded later.
        /// </summary>
        public PPModuleMediator(CDatabase database)
            : base(database)
        {
            FillData();
        }

        /// <summary>
        /// Removes all rows from the DataSet's tables, and the shown code does not reload them into
        /// this instance.
        /// </summary>
        public virtual void Clear()
        {
            if(DataSet != null)
                DataSet.Clear();
        }
        /// <summary>
        /// Data is loaded by FillData in the constructor instead, so this base-class entry point
        /// throws.
        /// </summary>
        override internal void Populate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs only when the base class has a Session; without one, no tables are loaded.
        /// </summary>
        private void FillData()
        {
            if (Session != null)
            {
                // Drops tables from any earlier load so the batch below recreates them under the
                // mapped names.
                if (DataSet.Tables.Count > 0)
                    DataSet.Tables.Clear();

                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    // The batch returns two result sets, which Fill names Table and Table1. These
                    // mappings turn them into tabObject and tabAttribGeneral, the names every
                    // other method looks up.
                    sqlDataAdapter.TableMappings.Add("Table", "tabObject");
                    sqlDataAdapter.TableMappings.Add("Table1", "tabAttribGeneral");

                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                    sqlDataAdapter.Fill(DataSet);

                    TableName = "tabAttribElementState";
                }
                catch (Exception e)
                {
                    // Load errors go to CDbTools.DelegateException rather than out of the
                    // constructor. The connection is closed in finally either way, and any error
                    // from Disconnect is ignored.
                    CDbTools.DelegateException(e, "PPModuleMediator initialization failed!");
                }
                finally { try { Database.Disconnect(); } catch (Exception) { } }
            }
        }

        private string CreateSelectCommand()
        {
            // Joins both SELECTs with a space so they run as one batch and fill two tables in a
            // single round trip.
            string ret = SelectCommand_TabObject() + " " + SelectCommand_AttribGeneral();
            return ret;
        }

        private string SelectCommand_TabObject()
        {
            return "SELECT ObjectID, ObjectName FROM tabObject WHERE ObjectName = 'Application'";
        }

        private string SelectCommand_AttribGeneral()
        {
            // Takes only the attribute rows of objects named Application, matching the first
            // query, so both tables cover the same modules.
            return "SELECT tabAttribGeneral.AttribGeneralID, tabAttribGeneral.ObjectID, tabAttribGeneral.Name, tabAttribGeneral.Description, tabAttribGeneral.UserRoleID, tabAttribGeneral.UserID, tabAttribGeneral.AppID " +
                           "FROM tabAttribGeneral INNER JOIN " +
                           "tabObject ON tabAttribGeneral.ObjectID = tabObject.ObjectID " +
                           "WHERE (tabObject.ObjectName = N'Application')";
        }

        public bool ModuleExist(Guid moduleID)
        {
            // Searches the loaded DataSet, not the database. One matching tabObject row gives
            // true, none gives false, and more than one throws InvalidOperationException.
            DataRow[] rows = DataSet.Tables["tabObject"].Select("ObjectID = '" + moduleID.ToString() + "'");
            if (rows.Length == 0)
                return false;
            else if (rows.Length == 1)
                return true;
            else
                throw new InvalidOperationException("One module more specification!");
        }

        /// <summary>
        /// You should check if module doesn't exist previously!
        /// </summary>
        public int RecordNewModule(Guid moduleID, string moduleName)
        {
            // mark changes
            DataSet.Tables["tabObject"].Rows.Add(new object[] { moduleID, "Application" });
            // The attribute row gets a fresh AttribGeneralID and fills only its first three
            // columns, leaving the later columns at their defaults. On success UpdateAll returns
            // 2, one row written to each table.
            DataSet.Tables["tabAttribGeneral"].Rows.Add(new object[] { Guid.NewGuid(), moduleID, moduleName });

            return UpdateAll();
        }

        private DataRow GetGeneralDataRow(Guid objectID)
        {
            // Only successful lookups are cached, so a module with no row is searched again each
            // time.
            if (lastGeneralID.Equals(objectID))
                return lastGeneralRow;

            // No match returns null, which the callers turn into false or an ArgumentException;
            // more than one match throws.
            DataRow[] rows = DataSet.Tables["tabAttribGeneral"].Select("ObjectID='" + objectID.ToString() + "'");
            if (rows.Length == 0)
                return null;
            else if (rows.Length > 1)
                throw new InvalidOperationException("One module - multiple specification!");
            else
            {
                // 1 == OK
                lastGeneralID = objectID;
                lastGeneralRow = rows[0];
                return lastGeneralRow;
            }
        }

        public bool TryGetModuleName(Guid moduleID, out string name)
        {
            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
            {
                name = string.Empty;
                return false;
            }
            name = CDbTools.GetSafeStringEmpty(row["Name"]);
            return true;
        }

        public int SetModuleName(Guid moduleID, string name)
        {
            // The name is checked before the lookup, so an empty name throws even for an unknown
            // module.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("Name");

            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
                throw new ArgumentException("Module doesn't exist!");

            // Edits the cached DataRow in place, which marks it modified so UpdateAll sends it
            // through the UPDATE command.
            row["Name"] = name;

            return UpdateAll();
        }

        public bool TryGetModuleDescription(Guid moduleID, out string description)
        {
            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
            {
                description = string.Empty;
                return false;
            }
            description = CDbTools.GetSafeStringEmpty(row["Description"]);
            return true;
        }

        public int SetModuleDescription(Guid moduleID, string description)
        {
            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
                throw new ArgumentException("Module doesn't exist!");

            // A null or empty description is stored as database NULL rather than an empty string,
            // and the getters read it back through CDbTools.GetSafeStringEmpty.
            if (string.IsNullOrEmpty(description))
                row["Description"] = DBNull.Value;
            else
                row["Description"] = description;

            return UpdateAll();
        }

        public bool TryGetModuleWords(Guid moduleID, out string name, out string description)
        {
            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
            {
                name = string.Empty;
                description = string.Empty;
                return false;
            }
            name = CDbTools.GetSafeStringEmpty(row["Name"]);
            description = CDbTools.GetSafeStringEmpty(row["Description"]);
            return true;
        }

        /// <summary>
        /// Name and description are written in one UpdateAll call, so both are committed in the
        /// same transaction or both rolled back.
        /// </summary>
        public int SetModuleWords(Guid moduleID, string name, string description)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("Name");

            DataRow row = GetGeneralDataRow(moduleID);
            if (row == null)
                throw new ArgumentException("Module doesn't exist!");

            row["Name"] = name;
            if (string.IsNullOrEmpty(description))
                row["Description"] = DBNull.Value;
            else
                row["Description"] = description;

            return UpdateAll();
        }
        #region Update DataSet

        /// <summary>
        /// A new adapter is built on every read of this property. It has only an InsertCommand, so
        /// it writes added rows only; in the shown code, tabObject rows are only ever added, by
        /// RecordNewModule.
        /// </summary>
        private SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                SqlDataAdapter ret = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                ret.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                ret.InsertCommand.CommandType = CommandType.Text;
                ret.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
                                                "VALUES (@ObjectID, @ObjectName)";
                ret.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "ObjectName", DataRowVersion.Current, false, null, "", "", ""));

                return ret;
            }
        }

        /// <summary>
        /// A new adapter is built on every read. It inserts added attribute rows and updates
        /// modified ones.
        /// </summary>
        private SqlDataAdapter UpdateAttribGeneralDataAdapter
        {
            get
            {
                SqlDataAdapter ret = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                ret.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                ret.InsertCommand.CommandType = CommandType.Text;
                ret.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description], [UserRoleID], [UserID], [AppID]) " +
                                                "VALUES (@AttribGeneralID, @ObjectID, @Name, @Description, @UserRoleID, @UserID, @AppID)";
                ret.InsertCommand.Parameters.Add(new SqlParameter("@AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@UserRoleID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserRoleID", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
                ret.InsertCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));

                ret.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                ret.UpdateCommand.CommandType = CommandType.Text;
                ret.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribGeneral" + "] " +
                                                "SET [ObjectID] = @ObjectID, [Name] = @Name, [Description] = @Description, [UserRoleID] = @UserRoleID, [UserID] = @UserID, [AppID] = @AppID " +
                                                "WHERE ([AttribGeneralID] = @Original_AttribGeneralID)";
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@UserRoleID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserRoleID", DataRowVersion.Current, false, null, "", "", ""));
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));
                // The WHERE key binds to the row's original AttribGeneralID version, so the stored
                // row is matched by the ID it was loaded or inserted with.
                ret.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Original, false, null, "", "", ""));


                return ret;
            }
        }

        /// <summary>
        /// Returns the number of rows written, 0 when nothing is pending, and -1 after a failed
        /// write. Example: after SetModuleName, only one tabAttribGeneral row is modified, so
        /// tabObject adds 0 and the result is 1.
        /// </summary>
        public int UpdateAll()
        {
            if (Database == null || DataSet == null)
                throw new ArgumentNullException("dataSet");

            if (!DataSet.HasChanges())
                return 0;

            // GetChanges returns a copy holding only the changed rows. The adapters write that
            // copy, so the main DataSet still has to accept its own changes below.
            DataSet changes = DataSet.GetChanges();

            int ret = 0;

            if (changes != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    // tabObject is written before tabAttribGeneral, so a new module's object row
                    // exists before the attribute row that refers to it.
                    ret += InsertObjectDataAdapter.Update(changes.Tables["tabObject"]);
                    ret += UpdateAttribGeneralDataAdapter.Update(changes.Tables["tabAttribGeneral"]);

                    Database.Commit();
                    Database.Disconnect();
                    // Marks the in-memory rows unchanged so the next UpdateAll does not send them
                    // again.
                    DataSet.AcceptChanges();
                }
                catch (Exception e)
                {
                    Database.Abort();
                    Database.Disconnect();
                    // Undoes all pending in-memory edits. Rows added by RecordNewModule are
                    // removed, and after a failed SetModuleName the cached row shows its old name
                    // again.
                    DataSet.RejectChanges();
                    CDbTools.DelegateException(e, "CommunicationDataSet.UpdateAll(): Update Database failed");
                    ret = -1;
                }
            }
            return ret;
        }
        #endregion
    }
}
