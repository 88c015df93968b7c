/*
 * Keeps user settings in two in-memory tables: tabObject with the owning object row, and
 * tabAttribUserSetting with key, name and value rows. The rows are selected either by module,
 * user, category and default flag or by a list of setting ids. Each loading constructor sets those
 * filter fields and calls FillData, which runs two SELECTs in one batch and maps the results onto
 * the two table names. SetValue, SetNewValue and GetValue work only on the in-memory rows, with
 * objectID tying new setting rows to their tabObject row. UpdateAll and DeleteAll later send
 * added, modified or deleted rows to the database and accept them locally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;


namespace Dormebex.Talrinix.Logistics.DataSets
{
    public class UserSettingsDataSet : CDbSet
    {
        /// <summary>
        /// Filter values for the SELECTs; AddValue also copies them into every new setting row, so
        /// rows added later carry the same module, user, category and flag.
        /// </summary>
        protected string module;
        protected Guid userID;
        protected string category;
        protected bool isDefault;

        public bool IsEmpty
        {
            get
            {
                // True unless the data set holds exactly two tables, one of them named
                // tabAttribUserSetting, and that table has at least one row; the name indexer
                // returns null for a missing table.
                return DataSet == null || DataSet.Tables == null || DataSet.Tables.Count != 2 || DataSet.Tables["tabAttribUserSetting"] == null ||
                       DataSet.Tables["tabAttribUserSetting"].Rows.Count == 0;
            }

        }
        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
            }
        }
        public bool UserSettingsDataSetExist
        {
            get
            {
                // Same shape test as IsEmpty but without the row count: a loaded two-table set
                // with no setting rows gives false here and true in IsEmpty.
                return DataSet == null || DataSet.Tables == null || DataSet.Tables.Count != 2 || DataSet.Tables["tabAttribUserSetting"] == null;
            }
        }

        /// <summary>
        /// Id of the tabObject row that new setting rows point to.
        /// </summary>
        protected internal Guid ObjectID
        {
            get
            {
                return objectID;
            }
        }

        /// <summary>
        /// Guid.Empty means there is no owning object yet, and SetNewValue then makes one.
        /// </summary>
        private Guid objectID = Guid.Empty;

        /// <summary>
        /// Environment setting constructor
        /// </summary>
        /// <param name="database"></param>

        internal UserSettingsDataSet(CDatabase database) : base(database)
        {
            // A fixed module and category, an empty user and the flag off select one shared
            // settings object.
            module = "PP-Manager";
            userID = Guid.Empty;
            category = "Do Not Modify";
            isDefault = false;
            // Needs Session, since otherwise FillData creates no tabObject table for the checks
            // below to read.
            FillData(null);
            // With no object yet, SetNewValue(null, null, null) adds a tabObject row plus one
            // setting row whose key, name and value are DBNull, and UpdateAll writes both, leaving
            // exactly one object row.
            if (DataSet.Tables["tabObject"].Rows.Count == 0)
            {
                SetNewValue(null, null, null);
                UpdateAll();
            }

            // The insert branch above always leaves one row, so only two or more matched objects
            // reach the throw.
            if (DataSet.Tables["tabObject"].Rows.Count != 1)
            {
                throw new NotSupportedException("Multiple UserSetting objects in databse!");
            }

            // objectID is still empty only when existing rows were loaded, because SetNewValue
            // sets it; the id is then taken from the single object row.
            if (objectID == Guid.Empty)
            {
                objectID = CDbTools.GetSafeGuid(DataSet.Tables["tabObject"].Rows[0]["ObjectID"]);
            }
        }

        /// <summary>
        /// Constructor for creating UserSetting from data tables
        /// </summary>
        public UserSettingsDataSet(string module, Guid userID, string category, Guid userSettingsID, List<DataTable> dTables)
            : base(null)
        {
            // No database goes to the base, so nothing is read; the given tables become the
            // content in list order, and a null list leaves the set without tables.
            // DataSet.Tables.Add throws if a table already belongs to another DataSet.
            objectID = userSettingsID;
            this.module = module;
            this.userID = userID;
            this.category = category;
            this.isDefault = false;
            if (dTables != null)
            {
                foreach (DataTable dt in dTables)
                {
                    DataSet.Tables.Add(dt);
                }
            }
        }

        /// <summary>
        /// Loads the non-default rows (IsDefault = 0) for the given module, user and category.
        /// </summary>
        public UserSettingsDataSet(CDatabase database, string module, Guid userID, string category)
            : this(database, module, userID, category, false)
        {
        }

        public UserSettingsDataSet(CDatabase database, string module, Guid userID, string category, bool isDefault)
            : base(database)
        {
            // Starting from database.UserSettingsID means SetNewValue adds a tabObject row only
            // when that id is Guid.Empty.
            objectID = database.UserSettingsID;

            this.module = module;
            this.userID = userID;
            this.category = category;
            this.isDefault = isDefault;

            FillData(null);
        }

        public UserSettingsDataSet(CDatabase database, List<Guid> settinglist)
            : base(database)
        {
            // Module, user and category stay unset (null, Guid.Empty, null), so any row added
            // later through AddValue carries those values.
            objectID = database.UserSettingsID;
            isDefault = false;
            // Loads by setting id instead of by module and category.
            FillData(settinglist);
        }

        /// <summary>
        /// Constructor of the UserSettingsDataSet
        /// </summary>
        protected UserSettingsDataSet(CDatabase database, Guid userID)
            : base(database)
        {
            objectID = database.UserSettingsID;
            // An empty user is rejected before any read; module and category stay null, so
            // FillData binds both as empty strings.
            if (userID == Guid.Empty)
                throw new ArgumentException("Not specified user!");
            this.userID = userID;
            FillData(null);
        }

        internal override void Populate()
        {
            // Loading happens only through the constructors and FillData; the base Populate path
            // throws for this class.
            throw new NotSupportedException();
        }

        private void FillData(List<Guid> settinglist)
        {
            // Without a Session nothing is cleared or read.
            if (Session != null)
            {
                // Earlier tables are dropped so that Fill creates fresh tabObject and
                // tabAttribUserSetting tables instead of merging into old ones.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                
                try
                {
                    Database.Connect();
                    Database.Connect();

                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    if (settinglist!=null)
                    {
                        sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommandFromSettingListId(settinglist);
                        // The ids travel as a table-valued parameter, a one-column Guid table with
                        // one row per id, which both SELECTs join against AttribUserSettingID.
                        DataTable userids = new DataTable();
                        userids.Columns.Add("UserSettingID", typeof(Guid));
                        foreach (Guid id in settinglist)
                        {
                            userids.Rows.Add(id);
                        }
                        // A structured parameter in a text command needs its SQL Server table type
                        // name, here dbo.ObjectGuids.
                        sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@data", SqlDbType.Structured, userids));
                        ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@data"] ).TypeName = "[dbo].[ObjectGuids]";
                    }
                    else
                    {
                        // Module and category are bound as parameters, with null turned into an
                        // empty string; that matches only rows holding an empty string, not NULL.
                        sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                        sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@Module", SqlDbType.NVarChar, module ?? string.Empty));
                        sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@Category", SqlDbType.NVarChar, category ?? string.Empty));
                    }
                    


                    // The batch returns two result sets, which the adapter names Table and Table1.
                    // These mappings give them the names the rest of the class indexes by, so
                    // every command text must keep the object SELECT first.
                    sqlDataAdapter.TableMappings.Add("Table", "tabObject");
                    sqlDataAdapter.TableMappings.Add("Table1", "tabAttribUserSetting");

                    TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);

                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception ex)
                {
                    CDbTools.DelegateException(ex, "UserSettingsDataSet initialization failed");
                }
                finally
                {
                    // A failing disconnect is ignored so that it does not escape from the read.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private string CreateSelectCommand()
        {
            string cmd = string.Empty;
            // An exact category of "ObjectList.%" switches the settings SELECT to LIKE, so % acts
            // as a wildcard and, for example, "ObjectList.Orders" matches; the object SELECT still
            // compares with =.
            if (category == "ObjectList.%")
                cmd = SelectCommand_Object() + " " + SelectCommand_UserSetting_LIKE();
            else
                cmd = SelectCommand_Object() + " " + SelectCommand_UserSetting();
            return cmd;
        }

        private string CreateSelectCommandFromSettingListId(List<Guid> settinglist)
        {
            // Object rows come from the setting rows themselves, one per distinct ObjectID with
            // the fixed name 'UserSetting', rather than from tabObject.
            string cmdObject = "SELECT DISTINCT u.ObjectID, 'UserSetting' AS ObjectName " +
                "FROM tabAttribUserSetting u INNER JOIN " +
                "@data d  ON d.ObjectGuid = u.AttribUserSettingID ";
            string cmdUserSetting = "SELECT u.AttribUserSettingID, u.ObjectID, u.Module, u.UserID, u.Category, u.IsDefault, u.ValueKey, u.ValueName, u.Value, u.DataSmallInt, u.Revision " +
                "FROM tabAttribUserSetting u INNER JOIN " +
                "@data d  ON d.ObjectGuid = u.AttribUserSettingID ";
            string cmd = cmdObject + " " + cmdUserSetting;
            return cmd;

        }

        protected virtual string SelectCommand_Object()
        {
            return "SELECT DISTINCT tabObject.ObjectID, tabObject.ObjectName " +
                "FROM tabAttribUserSetting INNER JOIN " +
                "tabObject ON tabObject.ObjectID = tabAttribUserSetting.ObjectID " +
                "WHERE (tabAttribUserSetting.Module = @Module) AND " +
                "(tabAttribUserSetting.UserID = '" + userID + "') AND " +
                "(tabAttribUserSetting.Category = @Category) AND " +
                "(tabAttribUserSetting.IsDefault = " + (isDefault ? 1 : 0) + ")";
        }

        protected virtual string SelectCommand_UserSetting()
        {
            // Column order matters: AddValue fills new rows by position in this order and supplies
            // ten values, so Revision stays at its column default in new rows.
            return "SELECT AttribUserSettingID, ObjectID, Module, UserID, Category, IsDefault, ValueKey, ValueName, Value, DataSmallInt, Revision " +
                "FROM tabAttribUserSetting " +
                "WHERE (tabAttribUserSetting.Module = @Module) AND " +
                "(tabAttribUserSetting.UserID = '" + userID + "') AND " +
                "(tabAttribUserSetting.Category = @Category) AND " +
                "(tabAttribUserSetting.IsDefault = " + (isDefault ? 1 : 0) + ")";
        }

        /// <summary>
        /// Same as SelectCommand_UserSetting except that Category is compared with LIKE; it is used
        /// only for the "ObjectList.%" category.
        /// </summary>
        protected virtual string SelectCommand_UserSetting_LIKE()
        {
            return "SELECT AttribUserSettingID, ObjectID, Module, UserID, Category, IsDefault, ValueKey, ValueName, Value, DataSmallInt, Revision " +
                "FROM tabAttribUserSetting " +
                "WHERE (tabAttribUserSetting.Module = @Module) AND " +
                "(tabAttribUserSetting.UserID = '" + userID + "') AND " +
                "(tabAttribUserSetting.Category LIKE @Category) AND " +
                "(tabAttribUserSetting.IsDefault = " + (isDefault ? 1 : 0) + ")";
        }

        protected SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                SqlDataAdapter insertObject;
                // Each read of the property builds a new adapter and command on Database. Only
                // InsertCommand is set, so this adapter can write added rows only;
                // DbDataAdapter.Update throws InvalidOperationException for a modified or deleted
                // row.
                insertObject = (SqlDataAdapter)(CDbConnection.NewSqlDataAdapter());
                insertObject.InsertCommand = (SqlCommand)(CDbConnection.NewSqlCommand(Database));
                insertObject.InsertCommand.CommandType = CommandType.Text;
                insertObject.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" +
                    "] ([ObjectID], [ObjectName]) " +
                    "VALUES (@ObjectID, @ObjectName)";

                // The source column name tells the adapter which DataRow column feeds this
                // parameter for each row, taken from the current version.
                insertObject.InsertCommand.Parameters.
                        Add(new SqlParameter("@ObjectID",
                        (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                        ParameterDirection.Input, 0, 0, "ObjectID",
                        DataRowVersion.Current, false, null, String.Empty,
                        String.Empty, String.Empty));

                insertObject.InsertCommand.Parameters.
                    Add(new SqlParameter("@ObjectName",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ObjectName",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                return insertObject;
            }

        }

        protected SqlDataAdapter DeleteObjectDataAdapter
        {
            get
            {
                SqlDataAdapter deleteObject;

                deleteObject = (SqlDataAdapter)(CDbConnection.NewSqlDataAdapter());
                deleteObject.DeleteCommand = (SqlCommand)(CDbConnection.NewSqlCommand(Database));
                deleteObject.DeleteCommand.CommandType = CommandType.Text;
                // Deleted rows keep only their original version, so both parameters read
                // DataRowVersion.Original; the database row is removed only if both name and id
                // still match.
                deleteObject.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + "tabObject" + "] " +
                    "WHERE ([ObjectName] = @Original_ObjectName) AND ([ObjectID] = @Original_ObjectID)";

                deleteObject.DeleteCommand.Parameters.
                    Add(new SqlParameter("@Original_ObjectName",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ObjectName",
                    DataRowVersion.Original, false, null, String.Empty,
                    String.Empty, String.Empty));

                deleteObject.DeleteCommand.Parameters.
                    Add(new SqlParameter("@Original_ObjectID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "ObjectID",
                    DataRowVersion.Original, false, null, String.Empty,
                    String.Empty, String.Empty));
                return deleteObject;
            }

        }

        protected SqlDataAdapter UpdateAttribUserSettingDataAdapter
        {
            get
            {
                SqlDataAdapter updateAttribCustomerUser;

                // One adapter carries both the insert and the update command, so a single Update
                // call writes added and modified setting rows alike. Neither command writes
                // Revision.
                updateAttribCustomerUser = (SqlDataAdapter)(CDbConnection.NewSqlDataAdapter());
                updateAttribCustomerUser.InsertCommand =
                    (SqlCommand)(CDbConnection.NewSqlCommand(Database));
                updateAttribCustomerUser.InsertCommand.CommandType = CommandType.Text;
                updateAttribCustomerUser.InsertCommand.CommandText = "INSERT INTO [dbo].[tabAttribUserSetting] " +
                    "([AttribUserSettingID], [ObjectID], [Module], [UserID], [Category], [ValueKey], [ValueName], [Value], [IsDefault], [DataSmallInt]) " +
                    "VALUES (@AttribUserSettingID, @ObjectID, @Module, @UserID, @Category, @ValueKey, @ValueName, @Value, @IsDefault, @DataSmallInt)";

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@AttribUserSettingID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "AttribUserSettingID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@ObjectID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "ObjectID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@Module",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Module",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@UserID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "UserID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@Category",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Category",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@ValueKey",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ValueKey",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@ValueName",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ValueName",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@Value",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Value",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@IsDefault",
                    (SqlDbType)SqlDbType.Bit, 0,
                    ParameterDirection.Input, 0, 0, "IsDefault",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.InsertCommand.Parameters.
                    Add(new SqlParameter("@DataSmallInt",
                    (SqlDbType)SqlDbType.SmallInt, 0,
                    ParameterDirection.Input, 0, 0, "DataSmallInt",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand =
                    (SqlCommand)(CDbConnection.NewSqlCommand(Database));
                updateAttribCustomerUser.UpdateCommand.CommandType = CommandType.Text;
                updateAttribCustomerUser.UpdateCommand.CommandText = "UPDATE [dbo].[tabAttribUserSetting] " +
                    "SET [AttribUserSettingID] = @AttribUserSettingID, [ObjectID] = @ObjectID, [Module] = @Module, [UserID] = @UserID, [Category] = @Category, [ValueKey] = @ValueKey, [ValueName] = @ValueName, [Value] = @Value, [IsDefault] = @IsDefault, [DataSmallInt] = @DataSmallInt " +
                    "WHERE ([AttribUserSettingID] = @Original_AttribUserSettingID)";

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@AttribUserSettingID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "AttribUserSettingID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@ObjectID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "ObjectID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@Module",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Module",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@UserID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "UserID",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@Category",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Category",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@ValueKey",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ValueKey",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@ValueName",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "ValueName",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@Value",
                    (SqlDbType)SqlDbType.NVarChar, 0,
                    ParameterDirection.Input, 0, 0, "Value",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@IsDefault",
                    (SqlDbType)SqlDbType.Bit, 0,
                    ParameterDirection.Input, 0, 0, "IsDefault",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@DataSmallInt",
                    (SqlDbType)SqlDbType.SmallInt, 0,
                    ParameterDirection.Input, 0, 0, "DataSmallInt",
                    DataRowVersion.Current, false, null, String.Empty,
                    String.Empty, String.Empty));

                // The WHERE uses the original id, so a row whose AttribUserSettingID was changed
                // in memory still finds its database row.
                updateAttribCustomerUser.UpdateCommand.Parameters.
                    Add(new SqlParameter("@Original_AttribUserSettingID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "AttribUserSettingID",
                    DataRowVersion.Original, false, null, String.Empty,
                    String.Empty, String.Empty));

                return updateAttribCustomerUser;
            }

        }

        protected SqlDataAdapter DeleteAttribUserSettingDataAdapter
        {
            get
            {
                SqlDataAdapter deleteAttribCustomerUser;

                // Deletes by the original id only; the other columns are not compared.
                deleteAttribCustomerUser = (SqlDataAdapter)(CDbConnection.NewSqlDataAdapter());
                deleteAttribCustomerUser.DeleteCommand =
                    (SqlCommand)(CDbConnection.NewSqlCommand(Database));
                deleteAttribCustomerUser.DeleteCommand.CommandType = CommandType.Text;
                deleteAttribCustomerUser.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + "tabAttribUserSetting" + "] " +
                    "WHERE ([AttribUserSettingID] = @Original_AttribUserSettingID)";

                deleteAttribCustomerUser.DeleteCommand.Parameters.
                    Add(new SqlParameter("@Original_AttribUserSettingID",
                    (SqlDbType)SqlDbType.UniqueIdentifier, 0,
                    ParameterDirection.Input, 0, 0, "AttribUserSettingID",
                    DataRowVersion.Original, false, null, String.Empty,
                    String.Empty, String.Empty));
                return deleteAttribCustomerUser;
            }

        }

        protected int UpdateAll()
        {
            // A missing Database or DataSet throws ArgumentNullException, whichever of the two is
            // null.
            if ((this.Database == null) || (this.DataSet == null))
                throw new ArgumentNullException("dataSet");

            if (!DataSet.HasChanges())
                return 0;

            // A transaction is opened only when none is running, and only then is it committed or
            // aborted here; inside a caller's transaction, the caller ends it.
            bool transactionStarted = Database.Transaction == null;

            DataSet CurrDataSet;
            // If only deletions are pending, this copy is null and the method returns 0; those
            // rows go through DeleteAll.
            DataSet dataSet = DataSet.GetChanges(DataRowState.Added | DataRowState.Modified);
            int rCount = 0;
            if (dataSet != null)
            {
                try
                {
                    if (transactionStarted) Database.BeginTransaction();

                    CurrDataSet = dataSet;
                    // Object rows go first, then setting rows that carry their ObjectID. rCount
                    // sums the rows each Update reports, so one new object plus one new setting
                    // gives 2.
                    if (CurrDataSet.Tables["tabObject"].Rows.Count > 0)
                        rCount += InsertObjectDataAdapter.Update(CurrDataSet.Tables["tabObject"]);

                    CurrDataSet = dataSet;
                    if (CurrDataSet.Tables["tabAttribUserSetting"].Rows.Count > 0)
                        rCount += UpdateAttribUserSettingDataAdapter.Update(CurrDataSet.Tables["tabAttribUserSetting"]);
                    if (transactionStarted) Database.Commit();
                    // The written rows are accepted in DataSet as well, so a later call does not
                    // send them again.
                    dataSet.AcceptChanges();
                    AcceptRows(DataRowState.Added | DataRowState.Modified);

                }
                catch (Exception ex)
                {
                    // Only the copy is rejected, so the live DataSet keeps its pending rows and a
                    // later call sends them again; -1 tells the caller that the write failed.
                    if (transactionStarted) Database.Abort();
                    dataSet.RejectChanges();
                    CDbTools.DelegateException(ex, "UserSettingsDataSet.UpdateAll(): Update Database failed");
                    rCount = -1;
                }
            }
            return rCount;
        }

        protected int DeleteAll()
        {
            if ((this.Database == null) || (this.DataSet == null))
                throw new ArgumentNullException("dataSet");

            if (!DataSet.HasChanges())
                return 0;

            // Same transaction rule as UpdateAll.
            bool transactionStarted = Database.Transaction == null;

            DataSet CurrDataSet;
            // Only deleted rows are sent here; added or modified rows wait for UpdateAll.
            DataSet dataSet = DataSet.GetChanges(DataRowState.Deleted);
            int rCount = 0;
            if (dataSet != null)
            {
                try
                {
                    Database.Connect();

                    if (transactionStarted) Database.BeginTransaction();

                    CurrDataSet = dataSet;
                    // Setting rows are deleted before object rows, the reverse of the insert order
                    // in UpdateAll.
                    if (CurrDataSet.Tables["tabAttribUserSetting"].Rows.Count > 0)
                        rCount += DeleteAttribUserSettingDataAdapter.Update(CurrDataSet.Tables["tabAttribUserSetting"]);

                    CurrDataSet = dataSet;
                    if (CurrDataSet.Tables["tabObject"].Rows.Count > 0)
                        rCount += DeleteObjectDataAdapter.Update(CurrDataSet.Tables["tabObject"]);

                    if (transactionStarted) Database.Commit();

                    Database.Disconnect();

                    dataSet.AcceptChanges();
                    AcceptRows(DataRowState.Deleted);
                }
                catch (Exception ex)
                {
                    if (transactionStarted) Database.Abort();
                    Database.Disconnect();
                    // As in UpdateAll, the live DataSet keeps its deleted rows for a later try,
                    // and -1 signals failure.
                    dataSet.RejectChanges();
                    CDbTools.DelegateException(ex, "UserSettingsDataSet.DeleteAll(): Update Database failed");
                    rCount = -1;
                }
            }

            return rCount;
        }

        private void AcceptRows(DataRowState states)
        {
            // Rows are collected first and accepted afterwards because accepting a deleted row
            // removes it from table.Rows, which would break the foreach over that collection.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataTable table in DataSet.Tables)
                foreach (DataRow row in table.Rows)
                    if ((row.RowState & states) != 0)
                        rows.Add(row);
            foreach (DataRow row in rows)
                row.AcceptChanges();
        }

        protected Guid SetValue(string valueKey, string valueName, string value)
        {
            String filterExpr = "(valueKey = '" + valueKey + "') AND (valueName = '" + valueName + "')";
            DataRow[] foundRows = DataSet.Tables["tabAttribUserSetting"].Select(filterExpr);
            // Select skips deleted rows. One match updates Value only if it differs, so an
            // unchanged value leaves the row unmodified; no match adds a new row; several matches
            // throw. Unlike AddValue, this path stores an empty string as given rather than as
            // DBNull.
            switch (foundRows.Length)
            {
                case 1:
                    if (!foundRows[0]["Value"].Equals(value))
                        foundRows[0]["Value"] = value;
                    return CDbTools.GetSafeGuid(foundRows[0]["AttribUserSettingID"]);
                case 0:
                    return SetNewValue(valueKey, valueName, value);
                default:
                    throw new InvalidOperationException("Multiple values with the same identification!");
            }

        }

        protected Guid SetNewValue(string valueKey, string valueName, string value)
        {
            // For a set without an owning object, the first new value creates the tabObject row
            // named UserSetting; later calls reuse objectID.
            if (objectID == Guid.Empty)
            {
                objectID = Guid.NewGuid();
                DataSet.Tables["tabObject"].Rows.Add(new object[] { objectID, "UserSetting" });
            }

            // Each value gets a fresh id; this overload stores DataSmallInt as DBNull.
            Guid id = Guid.NewGuid();
            AddValue(id, valueKey, valueName, value, DBNull.Value);
            return id;
        }

        protected Guid SetNewValue(string valueKey, string valueName, string value, short dataSmallInt)
        {

            if (objectID == Guid.Empty)
            {
                objectID = Guid.NewGuid();
                DataSet.Tables["tabObject"].Rows.Add(new object[] { objectID, "UserSetting" });
            }

            Guid id = Guid.NewGuid();
            // Same as the overload above, but the given small integer is stored in DataSmallInt.
            AddValue(id, valueKey, valueName, value, dataSmallInt);
            return id;
        }


        /// <summary>
        /// Add new row to the UserSettings.tables[1]
        /// </summary>
        /// <param name="id"></param>
        /// <param name="valueKey"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        /// <param name="dataSmallInt"></param>
        private void AddValue(Guid id, string valueKey, string valueName, string value, object dataSmallInt)
        {
            // Values follow the column order of the settings SELECT; a null or empty key, name or
            // value becomes DBNull, and Revision is left at its default.
            DataRowCollection rows = DataSet.Tables["tabAttribUserSetting"].Rows;
            rows.Add(new object[] { id, objectID, module, userID, category, isDefault,
                !String.IsNullOrEmpty(valueKey) ? (object)valueKey : DBNull.Value,
                !string.IsNullOrEmpty(valueName) ? (object)valueName : DBNull.Value, 
                !string.IsNullOrEmpty(value) ? (object)value : DBNull.Value, 
                        dataSmallInt
                    });
        }

        protected Guid GetValue(string valueKey, string valueName, out string value)
        {
            String filterExpr = "(valueKey = '" + valueKey + "') AND (valueName = '" + valueName + "')";
            DataRow[] foundRows = DataSet.Tables["tabAttribUserSetting"].Select(filterExpr);
            // Exactly one match gives its value and id; zero or several matches give an empty
            // value and Guid.Empty rather than an exception, unlike SetValue.
            if (foundRows.Length == 1)
            {
                value = CDbTools.GetSafeStringEmpty(foundRows[0]["Value"]);
                return CDbTools.GetSafeGuid(foundRows[0]["AttribUserSettingID"]);
            }
            else
            {
                value = String.Empty;
                return Guid.Empty;
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // nIndex must lie within the rows of the table named TableName; the row indexer throws
            // otherwise.
            CAttribUserSetting table = new DbCore.CAttribUserSetting(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return table;
        }

    }
}
