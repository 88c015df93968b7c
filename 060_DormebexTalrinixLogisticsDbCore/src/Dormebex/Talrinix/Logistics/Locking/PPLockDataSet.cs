using System;
using System.Data;
using System.Collections.Generic;

using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.Locking
{
    /// <summary>
    /// Inherits from CDbSet and provides methods to set locks on objects.
    /// </summary>
    public class PPLockDataSet : CDbSet
    {
        /// <summary>
        /// When true, the set holds only rows that already carry a lock, so LockObjects and
        /// UnlockObjects refuse to run and only PPLockFree may be used.
        /// </summary>
        private bool onlyLockedQuery = false;

        /// <summary>
        /// Set only after a fill attempt while a session exists; every public lock method throws
        /// InvalidOperationException until then.
        /// </summary>
        private bool initialized = false;

        private Guid moduleID = Guid.Empty;
        private Guid userID = Guid.Empty;

        /// <summary>
        ///  Initializes a new instance of the class and loads the lock information of the given objects
        /// </summary>
        /// <param name="database">Database containing the DataSet</param>
        /// <param name="objectIDs">IDs of the objects whose lock information is loaded</param>
        /// <param name="onlyLockedQuery">If true, only locked objects are loaded and the instance can only be used for checking</param>
        public PPLockDataSet(CDatabase database, List<Guid> objectIDs, bool onlyLockedQuery)
            : base(database)
        {
            // The flag decides which query fills the set, so it has to be stored before either
            // fill method runs.
            this.onlyLockedQuery = onlyLockedQuery;
            if (this.onlyLockedQuery)
            {
                FillLockedQuery(objectIDs);
            }
            else
            {
                FillData(objectIDs);
            }
        }

        /// <summary>
        /// The set is filled only through the constructor with a list of object IDs, so the generic
        /// populate path is refused.
        /// </summary>
        internal override void Populate()
        {
            // only initialized with single table values
            throw new NotSupportedException();
        }

        /// <summary>
        /// Loads only the objects in the list that have both UserID and AppID set. With no session
        /// nothing is loaded and the instance stays uninitialized.
        /// </summary>
        private void FillLockedQuery(List<Guid> objectIDs)
        {
            if (!(this.Session == null))
            {
                if (this.DataSet.Tables.Count > 0)
                {
                    // Earlier results are dropped so that Tables[0] always holds the rows of this
                    // query.
                    this.DataSet.Tables.Clear();
                }
                // Initialize temptable used for passing complex SQL query parameters.
                int numberOfRecords = 0;
                // start clear database cache table
                Database.TemPPLockTable.Clear();
                // end clear database cache table
                try
                {
                    // Open database connection.
                    Database.Connect();

                    // start fill database cache table
                    foreach (Guid objectID in objectIDs)
                    {
                        // Each ID becomes one row of the table-valued parameter. A duplicate ID
                        // adds a second row, so the join can return that object twice.
                        Database.TemPPLockTable.Rows.Add(new object[] { objectID });
                    }
                    // end fill database cache table

                    // Create SelectCommand for SqlDataAdapter.
                    this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    // The criterion query filters out unlocked rows on the server, so an object
                    // missing from the result is free.
                    this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommandCriterion();
                    //
                    // Parameter: tempTable - TempTable containing all ObjectIDs we get all valid
                    //                        infos from
                    this.sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter(
                        "@tempTable",
                        System.Data.SqlDbType.Structured,
                        Database.TemPPLockTable));
                    ((SqlParameter)this.sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempObjectNameTable";

                    // Writes the SQL text to the trace before it runs.
                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                    this.sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception e)
                {
                    // A failed fill is passed to the shared exception handler, and initialized is
                    // still set below, so Tables[0] may be missing or empty afterwards.
                    CDbTools.DelegateException(e, "PPLockDataSet initialization failed!");
                }
                finally
                {
                    // start clear database cache table
                    try
                    {
                        // numberOfRecords is never changed from zero, so the shared parameter
                        // table is always emptied here and no IDs stay behind for the next caller.
                        if (numberOfRecords == 0)
                        {
                            Database.TemPPLockTable.Clear();
                        }
                        // Cleanup errors are swallowed so they do not hide an exception raised by
                        // the fill.
                        Database.Disconnect();
                    }
                    catch (System.Exception)
                    {
                        //do nothing
                    }
                    // end clear database cache table
                }

                this.initialized = true;
            }
        }

        /// <summary>
        /// Loads every object in the list whether or not it is locked, so LockObjects and
        /// UnlockObjects can edit each row and write it back.
        /// </summary>
        private void FillData(List<Guid> objectIDs)
        {
            if (!(this.Session == null))
            {
                if (this.DataSet.Tables.Count > 0)
                {
                    this.DataSet.Tables.Clear();
                }
                // Initialize temptable used for passing complex SQL query parameters.
                int numberOfRecords = 0;
                // start clear database cache table
                Database.TemPPLockTable.Clear();
                // end clear database cache table
                try
                {
                    // Open database connection.
                    Database.Connect();

                    // start fill database cache tables
                    foreach (Guid objectID in objectIDs)
                    {
                        Database.TemPPLockTable.Rows.Add(new object[] { objectID });
                    }
                    // end fill database cache tables

                    // Create SelectCommand for SqlDataAdapter.
                    this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    // Only objects that have a tabAttribGeneral row come back; IDs without one are
                    // silently left out and never locked.
                    this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    //
                    // Parameter: tempTable - TempTable containing all ObjectIDs we get all valid
                    //                        infos from
                    this.sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter(
                        "@tempTable",
                        System.Data.SqlDbType.Structured,
                        Database.TemPPLockTable));
                    ((SqlParameter)this.sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempObjectNameTable";

                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                    this.sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception e)
                {
                    CDbTools.DelegateException(e, "PPLockDataSet initialization failed!");
                }
                finally
                {
                    // start clear database cache table
                    try
                    {
                        // The shared parameter table is always emptied here because
                        // numberOfRecords stays at zero.
                        if (numberOfRecords == 0)
                        {
                            Database.TemPPLockTable.Clear();
                        }
                        Database.Disconnect();
                    }
                    catch (System.Exception)
                    {
                        //do nothing
                    }
                    // end clear database cache table
                }

                this.initialized = true;
            }
        }

        /// <summary>
        /// Will try to lock the objects of this instance for module with moduleID and user with userID.
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="userID"></param>
        /// <param name="ple">Describes the lock of the first object locked by another user or module</param>
        /// <exception cref="InvalidOperationException">
        ///	DataSet has to be initialized and contain valid data
        /// </exception>
        /// <exception cref="NotSupportedException">
        ///	Class is only for testing initialized with information from check query
        /// </exception>
        /// <returns>number of updated rows if success otherwise -1</returns>
        public int LockObjects(Guid moduleID, Guid userID, out PPLockException ple)
        {
            // Requires a fill attempt first; the onlyLockedQuery check that follows sends
            // check-only instances to PPLockFree.
            if (!initialized)
            {
                throw new InvalidOperationException();
            }
            if (onlyLockedQuery)
            {
                throw new NotSupportedException("Only for testing initialized! Use PPLockFree() method.");
            }
            // ple stays null unless a foreign lock is found.
            ple = null;

            //check for multiple locks
            foreach (DataRow dataRow in DataSet.Tables[0].Rows)
            {
                Guid oUserID = CDbTools.GetSafeGuid(dataRow["UserID"]);
                Guid oAppID = CDbTools.GetSafeGuid(dataRow["AppID"]);
                bool isEqual = false;

                //if no lock in databse set the locks
                if (oUserID == Guid.Empty && oAppID == Guid.Empty)
                {
                    dataRow["UserID"] = userID;
                    dataRow["AppID"] = moduleID;
                    isEqual = true;
                }

                //check if user and module are correct
                if (oUserID == userID && oAppID == moduleID)
                {
                    isEqual = true;
                }

                // A row held by any other user/module pair aborts the whole call. Rows claimed
                // earlier in this loop stay modified in the DataSet and are not written.
                if (!isEqual)
                {
                    Guid oObjectID = CDbTools.GetSafeGuid(dataRow["ObjectID"]);
                    ple = new PPLockException(Database, oObjectID, oUserID, oAppID);
                    return -1;
                }
            }

            // Returns 0 when every row was already held by this user and module, because nothing
            // changed.
            return UpdatePPLocks();
        }

        /// <summary>
        /// Will delete lockings of the objects of this instance
        /// </summary>
        /// <exception cref="InvalidOperationException">
        ///	DataSet has to be initialized and contain valid data
        /// </exception>
        /// <exception cref="NotSupportedException">
        ///	Class is only for testing initialized with information from check query
        /// </exception>
        /// <returns>number of updated rows if success otherwise -1</returns>
        public int UnlockObjects()
        {
            if (!initialized)
            {
                throw new InvalidOperationException();
            }
            if (onlyLockedQuery)
            {
                throw new NotSupportedException("Only for testing initialized! Use PPLockFree() method.");
            }

            // Every loaded row is cleared, whoever holds its lock; the owner is not checked.
            foreach (DataRow dataRow in DataSet.Tables[0].Rows)
            {
                // Only non-null values are assigned, so rows that were already free stay unchanged
                // and are not sent to the update.
                if (dataRow["UserID"] != System.DBNull.Value)
                {
                    dataRow["UserID"] = System.DBNull.Value;
                }
                if (dataRow["AppID"] != System.DBNull.Value)
                {
                    dataRow["AppID"] = System.DBNull.Value;
                }
            }
            // Returns 0 when no loaded row carried a lock.
            return UpdatePPLocks();
        }

        #region SQL Query and Update for DataAdapter

        /// <summary>
        /// Creates the SQL Command for fill method returning only locked objects
        /// </summary>
        /// <remarks>
        ///	SELECT tabAttribGeneral.ObjectID, tabAttribGeneral.UserID, tabAttribGeneral.AppID
        ///	FROM tabAttribGeneral INNER JOIN @tempTable tT
        /// ON tabAttribGeneral.ObjectID = tT.ObjectID
        ///	WHERE (tabAttribGeneral.UserID IS NOT NULL) AND (tabAttribGeneral.AppID IS NOT NULL)
        /// </remarks>
        /// <returns>The SQL select query statement</returns>
        private string CreateSelectCommandCriterion()
        {
            string selectCommand =

                "SELECT tabAttribGeneral.ObjectID, " +
                "tabAttribGeneral.UserID, " +
                "tabAttribGeneral.AppID " +

                "FROM tabAttribGeneral INNER JOIN " +
                "@tempTable tT ON tabAttribGeneral.ObjectID = tT.ObjectID " +

                "WHERE (tabAttribGeneral.UserID IS NOT NULL) AND (" +
                "tabAttribGeneral.AppID IS NOT NULL)";

            return selectCommand;
        }

        private string CreateSelectCommand()
        {
            string selectCommand =

                "SELECT tabAttribGeneral.ObjectID, " +
                "tabAttribGeneral.UserID, " +
                "tabAttribGeneral.AppID " +

                "FROM tabAttribGeneral INNER JOIN " +
                "@tempTable tT ON tabAttribGeneral.ObjectID = tT.ObjectID";

            return selectCommand;
        }
        #endregion

        #region Check if no other then actual module(s) lock object

        /// <summary>
        /// Check if no other then actual module lock this object
        /// </summary>
        /// <returns></returns>
        public bool PPLockFree(Guid moduleID, Guid userID, out PPLockException ple)
        {
            // Works with either fill mode. In check-only mode every row is locked, so it succeeds
            // only when all of them belong to this user and module.
            if (!initialized)
            {
                throw new InvalidOperationException();
            }
            ple = null;

            //check for multiple locks
            foreach (DataRow dataRow in DataSet.Tables[0].Rows)
            {
                Guid oUserID = CDbTools.GetSafeGuid(dataRow["UserID"]);
                Guid oAppID = CDbTools.GetSafeGuid(dataRow["AppID"]);
                // A row counts as locked when either column is set. A half-set row such as user
                // set and AppID null only matches if the missing side equals the Guid.Empty passed
                // in.
                if (oUserID != Guid.Empty ||
                    oAppID != Guid.Empty)
                {
                    //check if correct (module + user)
                    if (oUserID != userID ||
                        oAppID != moduleID)
                    {
                        Guid oObjectID = CDbTools.GetSafeGuid(dataRow["ObjectID"]);
                        ple = new PPLockException(Database, oObjectID, oUserID, oAppID);
                        return false;
                    }
                }
            }
            // An empty result, whether no IDs were given or none are locked, counts as free.
            return true;
        }
        #endregion

        #region Attribut (Existing Property) Update. If property not exist create it
        private System.Data.SqlClient.SqlDataAdapter UpdateAttribGeneralDataAdapter
        {
            get
            {
                // A new adapter is built on each access and carries only an UpdateCommand, so only
                // modified rows can be written.
                SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                sqlDataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                sqlDataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                sqlDataAdapter.UpdateCommand.CommandText =
                    "UPDATE [dbo].[" + "tabAttribGeneral" + "] " +
                    "SET [UserID] = @UserID, [AppID] = @AppID " +
                    "WHERE ([ObjectID] = @Original_ObjectID)";
                sqlDataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "UserID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                sqlDataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AppID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AppID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                // The Original row version is used so that the WHERE clause still finds the row if
                // ObjectID was edited in memory.
                sqlDataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return sqlDataAdapter;
            }
        }
        #endregion

        #region Update the dataSet attributes
        private int UpdatePPLocks()
        {
            // Check if dataSet is not null and dataSet contains any changes.
            if (this.Database == null || this.DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!this.DataSet.HasChanges())
            {
                return 0;
            }

            // The method commits or aborts only a transaction it started itself; if the caller's
            // transaction is open, that caller decides.
            bool localTransaction = (this.Database.Transaction == null);
            // The null check is still needed because GetChanges returns null when there are no
            // changed rows.
            System.Data.DataSet ds = this.DataSet.GetChanges();
            int updatedRows = 0;
            if (ds != null)
            {
                try
                {
                    // Open the database connection and update the database.
                    this.Database.Connect();

                    if (localTransaction)
                    {
                        this.Database.BeginTransaction();
                    }
                    // Only the first table is written; the fill methods put all loaded rows into
                    // that one table.
                    updatedRows += this.UpdateAttribGeneralDataAdapter.Update(ds.Tables[0]);
                    if (localTransaction)
                    {
                        this.Database.Commit();
                    }
                    this.Database.Disconnect();

                    // Mark rows in dataSet as unchanged.
                    this.DataSet.AcceptChanges();
                }
                catch (Exception e)
                {
                    // abort all data manipulation
                    if (localTransaction)
                    {
                        // On failure the in-memory edits are rolled back as well, so a later call
                        // starts from the loaded values.
                        this.Database.Abort();
                    }
                    this.Database.Disconnect();

                    // Undo changes made to dataSet.
                    this.DataSet.RejectChanges();

                    CDbTools.DelegateException(e, "PPLockDataSet.UpdatePPLocks(): Update Database failed!");
                    // Returns -1 only after DelegateException returns; whether that call throws is
                    // decided in CDbTools.
                    updatedRows = -1;
                }
            }
            return updatedRows;
        }
        #endregion
    }
}
