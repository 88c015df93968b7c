/*
 * Wraps one SQL Server connection per CDatabase, with an optional open transaction and an optional
 * bulk-copy object bound to both. The connection string is built from the session's user and the
 * server and database names. The sqlTransaction field drives everything: while it is set, Connect
 * and Disconnect do nothing, so each helper here reuses the transaction's open connection until
 * Commit or Abort clears the field and closes it. The repair methods point DatabaseName at master
 * or a target database, run T-SQL script files in batches split at GO or at CREATE lines, and
 * restore the saved name before they return. The communication methods read command rows from
 * another session's database, run a state action for each matching element here, and write a reply
 * row back in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

using Dormebex.Talrinix.Logistics.DataSets;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    // ---------------------------------------------------------------------------

    public partial class CDatabase : CDbConnection
    {
        /// <summary>
        /// Created with the instance; its ConnectionString is written later by
        /// UpdateConnectionString through the SqlConnection property, so the constructors must call
        /// that before the first Connect.
        /// </summary>
        private IDbConnection sqlConnect = NewSqlConnection();
        /// <summary>
        /// While non-null, Connect and Disconnect skip their work, so every helper that opens and
        /// closes around a query stays on the transaction's connection; Commit and Abort reset it
        /// to null in their finally blocks.
        /// </summary>
        private IDbTransaction sqlTransaction = null;
        /// <summary>
        /// Bound to the current connection and transaction by InitSqlBulkCopy; it is closed and
        /// dropped by UnInitSqlBulkCopy, which Disconnect calls each time it really closes the
        /// connection.
        /// </summary>
        private SqlBulkCopy sqlBulkCopy = null;

        protected int _beginTransactioncalls = 0;

        // ---------------------------------------------------------------------------
        // Temporary datasets
        // ---------------------------------------------------------------------------
        BaseDataSetForTempSet temporaryTORDBSet = null;
        BaseDataSetForTempSet tempNavigator3DSet = null;
        BaseDataSetForTempSet tempTopologyHierarchySet = null;
        BaseDataSetForTempSet tempAssemblerSet = null;
        BaseDataSetForTempSet tempMunitecTableSet = null;
        BaseDataSetForTempSet tempElementStatusSet = null;
        BaseDataSetForTempSet tempPPLockTableSet = null;
        BaseDataSetForTempSet tempElementIDTableSet = null;
        BaseDataSetForTempSet tempAccordanceTestsSet = null;
        // ---------------------------------------------------------------------------
        //UserSettings
        UserSettingsDataSet userSettingsDataSet = null;

        /// <summary>
        /// Assigning here skips the duplicate check in BeginTransaction and at once changes whether
        /// Connect and Disconnect act.
        /// </summary>
        public IDbTransaction Transaction
        {
            get
            {
                return this.sqlTransaction;
            }
            set
            {
                this.sqlTransaction = value;
            }
        }

        /// <summary>
        /// Replacing the connection does not touch sqlTransaction or sqlBulkCopy, which may still
        /// refer to the old one.
        /// </summary>
        public IDbConnection SqlConnection
        {
            get
            {
                return this.sqlConnect;
            }
            set
            {
                this.sqlConnect = value;
            }
        }

        public SqlBulkCopy SqlBulkCopy
        {
            get
            {
                return this.sqlBulkCopy;
            }
            set
            {
                this.sqlBulkCopy = value;
            }
        }

        /// <summary>
        /// Loaded lazily. While csFileName is empty, each read connects, looks up the file row
        /// whose logical name equals the database name, and caches the result. An empty result or a
        /// failed query leaves the cache empty, so the next read queries again.
        /// </summary>
        public string FileName
        {
            get
            {
                if (this.csFileName == string.Empty)
                {
                    try
                    {
                        Connect();
                        IDbCommand SQLCommand = NewSqlCommand(this);
                        // The database name appears twice: once as a bracketed identifier with ]
                        // doubled (a]b becomes [a]]b]), and once as the @name parameter matched
                        // against the file's logical name.
                        SQLCommand.CommandText = "SELECT filename FROM [" + this.DatabaseName.Replace("]", "]]") + "].sys.sysfiles WHERE name = @name";
                        IDbDataParameter nameParam = SQLCommand.CreateParameter();
                        nameParam.ParameterName = "@name";
                        nameParam.Value = this.DatabaseName;
                        SQLCommand.Parameters.Add(nameParam);
                        TIMStackFrame.WriteLine(SQLCommand.CommandText);
                        this.csFileName = CDbTools.GetSafeStringEmpty(SQLCommand.ExecuteScalar());
                    }
                    catch (Exception E)
                    {
                        CDbTools.DelegateException(E);
                    }
                    finally
                    {
                        // Runs on success and on failure. Inside a transaction it leaves the
                        // connection open.
                        Disconnect();
                    }
                }
                return this.csFileName;
            }
            set
            {
                this.csFileName = value;
            }
        }


        /// <summary>
        /// Empty means "not yet looked up". FileName queries again for as long as it stays empty.
        /// </summary>
        private string csFileName = string.Empty;
        /// <summary>
        /// PathForExtraFiles is a file repository used to store and access data files
        /// (calc notes conclusions, chapters, images, files...)
        /// </summary>
        private string m_pathForExtraFiles = string.Empty;


        /// <summary>
        /// Url for Connection above PPReportServer
        /// </summary>
        private string m_urlForReportServer = string.Empty;

        /// <summary>
        /// Current TIM Mandant
        /// </summary>
        private Guid currentTIMMandant = Guid.Empty;
        
        // ---------------------------------------------------------------------------
        // mediators
        // ---------------------------------------------------------------------------
        private CProjectSet projectMediator = null;
        private ElementTypeMediator elementTypeMediator = null;
        private Helpers.SFunctionMediator sFunctionMediator = null;
        private MaterialTypeMediator materialTypeMediator = null;
        private PhaseTypeMediator phaseTypeMediator = null;
        private DataSets.PropertySettingsColumns propertySettingsColumns = null;
        private ObjectTypeMediator objectTypeMediator = null;
        private ProductionFacilityTypeMediator productionFacilityTypeMediator = null;
        /// <summary>
        /// Unlike the other mediator fields, this one is created up front, as a map keyed by Guid.
        /// </summary>
        private Dictionary<Guid, ProductionFacilityMediator> productionFacilityMediators = new Dictionary<Guid, ProductionFacilityMediator>();
        private FreeAttribTypeMediator freeAttribTypeMediator = null;
        private BaseObjectMediator baseObjectMediator = null;
        private StatusMediator statusMediator = null;
        private RelationTypeMediator relationTypeMediator = null;
        private AddressMediator addressMediator = null;
        private PPModuleMediator ppModuleMediator = null;
        private ReportsMediator ppReportsMediator = null;

        private bool m_bInitExistsSQLFileStream = false;
        private bool m_bExistsSQLFileStream = false;

        private bool _tortetraProtEnabled = false;

        private MandantMediator cadMandantMediator = null;

        // ---------------------------------------------------------------------------
        private MandantMediator timMandantMediator = null;
        // ---------------------------------------------------------------------------

        private CommunicationAppMediator communicationAppMediator = null;


        private DataExportMediator elementDataExportMediator = null;
        private DataExportMediator palletDataExportMediator = null;
        private ShiftMediator shiftMediator = null;
        private RoleMediator roleMediator = null;
        private ProductTypeMediator productTypeMediator = null;
        private ComplexityMediator complexityMediator = null;
        private ResourceMediator resourceMediator = null;
        private Catalogs.MaterialCADFactoryMediator materialCADFactoryMediator = null;
        private MaterialSteelGradeMediator materialSteelGradeMadiator = null;
        private Catalogs.MaterialLatticeGirderMediator materialLatticeGirderMadiator = null;
        private MaterialConcreteGradeMediator materialConcreteGradeMediator = null;
        private Catalogs.MaterialDiameterMediator materialDiameterMediator = null;
        private MaterialReinforcingMeshMediator materialReinforcingMeshMediator = null;
        private Catalogs.MaterialInsulationMaterialMediator materialInsulationMaterialMediator = null;
        private Catalogs.MaterialBrickMediator materialBrickMediator = null;
        private Catalogs.MaterialFixtureMediator materialFixtureMediator = null;
        private Catalogs.MaterialPlacementPatternMediator materialPlacementPatternMediator = null;
        private Helpers.CollisionTypeMediator collisionTypeMediator = null;
        private PlanningLevelTypeMediator taskTypeMediator = null;
        private Helpers.Font2DMediator font2DMediator = null;

        private UserRightMediator userRightMediator = null;
        private UserRightTypeMediator userRightTypeMediator = null;
        private UserRoleMediator userRoleMediator = null;

        private bool iTabAttribFileExportReinforcementSystemWithBendingDef = false;
        private bool bTabAttribFileExportReinforcementSystemWithBendingDef = false;
        private Type tBendingDefType = typeof(bool);

        /// <summary>
        /// Takes the database name from the session and leaves ServerName as the base constructor
        /// left it. UpdateConnectionString runs last so the string carries both names.
        /// </summary>
        public CDatabase(CDbSession Session)
            : base(Session)
        {
            this.Session = Session;
            this.DatabaseName = Session.DatabaseName;
            this.UpdateConnectionString();
        }

        /// <summary>
        /// Same as the session-only constructor, except that the server and database come from the
        /// arguments instead of the session.
        /// </summary>
        public CDatabase(CDbSession Session, string serverName, string databaseName)
            : base(Session)
        {
            this.Session = Session;
            this.ServerName = serverName;
            this.DatabaseName = databaseName;
            this.UpdateConnectionString();
        }

        // ----------------------------------------------------------
        // Connection and DB check

        public bool IsServerConnected()
        {
            // Returns true once Connect succeeds. A SqlException is thrown again to the caller,
            // other exceptions also propagate, and Close runs in every case.
            try
            {
                // The session timeout is set to 30 before the attempt.
                this.Session.TimeOut = 30;
                this.Connect();
                return true;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                this.Close();
            }
        }

        protected override void UpdateConnectionString()
        {
            // Element 0 of the command-line arguments is the executable path.
            string appName = System.Environment.GetCommandLineArgs()[0];
            // Keeps the text between the last backslash and the last dot. For example,
            // C:\apps\Tool.exe (length 16, last backslash at 7, dot at 12) gives start 8 and
            // length 16-8-4 = 4, so the result is Tool. A path with no dot gives a negative
            // length, and Substring throws.
            appName = appName.Substring(appName.LastIndexOf("\\") + 1, appName.Length - (appName.LastIndexOf("\\") + 1) - (appName.Length - appName.LastIndexOf(".")));
            // Appended as the last keyword of the connection string, either Pooling=true or
            // Pooling=false, following the Pooling property.
            string pooling = "Pooling=";
            if (this.Pooling)
            {
                pooling += "true";
            }
            else
            {
                pooling += "false";
            }

              
            // 2 types of the connection to the SQL Server could be proposed in the future
            // the Integrated security and the Mixed Security.
            // The Integrated Security takes the security user context from the DataBase Session (Session)
            // and if the user roles are correct the SQL Server allows login.
            // The Mixed Security tries to login with the username and password provided in the OPen Database dialog window
            if (TrustedConnection)
            {
                // Windows authentication: SSPI logs in with the process's Windows identity, so no
                // account or password goes into the string. Application Name joins the executable
                // name and the program version, which makes these sessions identifiable on the
                // server.
                SqlConnection.ConnectionString =
                    "server=" + csServerName +
                    "; Integrated security=SSPI" +
                    "; database=" + csDatabaseName +
                    "; Application Name=" + appName + " " + Dormebex.Talrinix.PPManager.Resource.PPResource.ProgrammVersion +
                    "; Connect Timeout=" + this.TimeOut + ";" + " " + pooling;

            }
            else
            {
                // SQL Server login, with the account and password taken from the session's current
                // user. The values are concatenated into the string as they are, not quoted.
                SqlConnection.ConnectionString =
                    "server=" + csServerName +
                    "; Integrated security=false" + // possible "Mixed Security"
                    "; User ID=" + Session.CurrentUser.Account +
                    "; Password=" + Session.CurrentUser.Password +
                    "; database=" + csDatabaseName +
                    "; Application Name=" + appName + " " + Dormebex.Talrinix.PPManager.Resource.PPResource.ProgrammVersion +
                    "; Connect Timeout=" + this.TimeOut + ";" + " " + pooling;
            }
        }

        /// <summary>
        /// Looks the name up in sys.databases with a parameter. A missing row, an empty value or
        /// the text NULL gives false, and so does any exception, including a failed Connect. A
        /// false result therefore does not tell a missing database from an unreachable server.
        /// </summary>
        public bool ExistsDatabase(string csDbName)
        {
            bool exists = false;

            try
            {
                Connect();
                IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                SQLCommand.CommandText = "SELECT name FROM sys.databases WHERE name = @name";
                IDbDataParameter nameParam = SQLCommand.CreateParameter();
                nameParam.ParameterName = "@name";
                nameParam.Value = csDbName;
                SQLCommand.Parameters.Add(nameParam);
                TIMStackFrame.WriteLine(SQLCommand.CommandText);
                var temp = CDbTools.GetSafeString(SQLCommand.ExecuteScalar());
                exists = !(string.IsNullOrEmpty(temp) || temp == "NULL");
            }
            catch
            {
                // Returning from the catch still runs the finally block, so the connection is
                // closed on this path as well.
                return false;
            }
            finally
            {
                Disconnect();
            }
            return exists;
        }

        /// <summary>
        /// The order is: read the FILESTREAM root from the registry, open the script, close any
        /// current connection, create the database from master with a FILESTREAM filegroup, wait
        /// until it accepts connections, then run the whole script against it. A missing registry
        /// path or a missing script returns false before anything is created. On success, and on
        /// each failure after the name switch, DatabaseName is set back to its saved value.
        /// </summary>
        public bool RepairCreateDatabase(string csNewDbName, string csDatabaseScript)
        {
            StreamReader file = null;

            string fsPath = String.Empty;
            try
            {
                var hCuKey = Registry.CurrentUser;
                // OpenSubKey returns null when HKEY_CURRENT_USER has no FileStream key. Any
                // registry exception is swallowed, which leaves fsPath empty.
                using (RegistryKey startupKey = hCuKey.OpenSubKey("FileStream"))
                {
                    if (startupKey != null)
                    {
                        var registryValue = startupKey.GetValue("Path");
                        // The null check is just in case of. Empty string would be valid value.
                        if (registryValue != null)
                        {
                            fsPath = (string)registryValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Without a FILESTREAM root the file path below cannot be built, so the method stops
            // before it touches the server.
            if (String.IsNullOrEmpty(fsPath))
                return false;

            try
            {
                file = new StreamReader(csDatabaseScript);
            }
            catch (FileNotFoundException e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csDatabaseScript + "!", e));
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csDatabaseScript + "!", e));
            }

            // file is still null only when the StreamReader constructor threw; that failure has
            // already been passed to DelegateException.
            if (file == null) return false;

            // Ensure for existing database connection is closed
            try
            {
                this.Disconnect();
            }
            catch { }

            // A null name is treated as empty. Each ] is doubled so the name can sit inside [ ] in
            // the statements below.
            string csQuotedDbName = (csNewDbName ?? string.Empty).Replace("]", "]]");

            // --------------------------------------------------------
            // Change  database for currently selected database
            //
            string csDbSaved = this.DatabaseName;
            // The CREATE and ALTER statements are issued with DatabaseName set to master.
            // csDbSaved is put back before each return further down.
            this.DatabaseName = "master";
            // --------------------------------------------------------
            try
            {
                this.Connect();
                IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                SQLCommand.CommandText = "CREATE DATABASE [" + csQuotedDbName + "]";
                TIMStackFrame.WriteLine(SQLCommand.CommandText);
                SQLCommand.ExecuteNonQuery();

                // A database can only hold FILESTREAM files after a filegroup declared CONTAINS
                // FILESTREAM, so this must come between CREATE DATABASE and ADD FILE.
                var csCommand = "ALTER DATABASE [" + csQuotedDbName + "] ADD FILEGROUP FSTenantGroup CONTAINS FILESTREAM";
                TIMStackFrame.WriteLine(csCommand);
                SQLCommand.CommandText = csCommand;
                SQLCommand.ExecuteNonQuery();
                // The path uses the unquoted name. A root of D:\FS and a name of Db1 give
                // D:\FS\Db1, and the logical file name becomes Db1_fs.
                var csFSPath = Path.Combine(fsPath, csNewDbName);
                csCommand = "ALTER DATABASE [" + csQuotedDbName + "] ADD FILE( NAME = [" + csQuotedDbName + "_fs], FILENAME = [" + csFSPath.Replace("]", "]]") + "]) TO FILEGROUP FSTenantGroup";
                TIMStackFrame.WriteLine(csCommand);
                SQLCommand.CommandText = csCommand;
                SQLCommand.ExecuteNonQuery();

            }
            catch (SqlException e)
            {
                // A SqlException numbered 1801 is ignored: control goes through finally and on to
                // the script, so an existing database gets repaired instead of rejected. Any other
                // number ends in false.
                if (e.Number != 1801)
                {
                    // Removes a database that was only partly set up, for example created without
                    // its FILESTREAM file. Errors during this cleanup are swallowed, so the caller
                    // sees the original exception.
                    if (this.ExistsDatabase(csNewDbName) == true)
                    {
                        try
                        {
                            this.DatabaseName = "master";
                            IDbCommand cmd = CDbConnection.NewSqlCommand(this);
                            this.Connect();
                            // SINGLE_USER WITH ROLLBACK IMMEDIATE ends other sessions and rolls
                            // back their work; DROP DATABASE would fail while anyone stays
                            // connected.
                            cmd.CommandText = "ALTER DATABASE [" + csQuotedDbName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "DROP DATABASE [" + csQuotedDbName + "]";
                            cmd.ExecuteNonQuery();
                            this.Disconnect();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.DatabaseName = csDbSaved;
                    CDbTools.DelegateException(e);
                    return false;
                }
            }
            finally
            {
                this.Disconnect();
            }

            // From here on, Connect targets the new database.
            this.DatabaseName = csNewDbName;

            // Polls for up to 10000 ms until a connection opens. The result is not checked, so the
            // script is attempted either way.
            this.WaitForDbCreating(10000);

            this.ExistsDatabase(csNewDbName);

            // --------------------------------------------------------
            // Database schema repair from script file
            //
            try
            {
                this.Connect();


                string line = string.Empty;
                string buf = string.Empty;

                // Reads the whole script into one string, ending each line with CRLF.
                while ((line = file.ReadLine()) != null)
                {
                    buf += line + "\r\n";
                }

                if (buf != string.Empty)
                {
                    IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                    SQLCommand.CommandText = buf;
                    // This is a plain, case-sensitive substring replacement: every upper-case GO
                    // anywhere in the text becomes ;, not only separator lines. The script then
                    // runs as a single batch.
                    SQLCommand.CommandText = SQLCommand.CommandText.Replace("GO", ";");
                    TIMStackFrame.WriteLine(SQLCommand.CommandText);
                    // No CommandTimeout is set here, unlike the 600 seconds in RepairDatabase.
                    SQLCommand.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                CDbTools.DelegateException(e);
                this.DatabaseName = csDbSaved;
                return false;
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
                this.DatabaseName = csDbSaved;
                return false;
            }
            finally
            {
                this.Disconnect();
            }
            this.DatabaseName = csDbSaved;
            return true;
        }

        /// <summary>
        /// Runs a script against csNewDbName in several batches, with no transaction. A new batch
        /// starts at each line containing CREATE PROCEDURE, CREATE FUNCTION, CREATE TRIGGER, CREATE
        /// VIEW, CREATE VIEWPROPERTIES or CONFIG STATEMENT (compared in upper case), because SQL
        /// Server requires those CREATE statements to begin their batch. The first failing batch
        /// stops the run and returns false, and the batches before it stay applied.
        /// </summary>
        public bool RepairDatabase(string csNewDbName, string csDatabaseScript)
        {
            StreamReader file = null;
            try
            {
                file = new StreamReader(csDatabaseScript);
            }
            catch (FileNotFoundException e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csDatabaseScript + "!", e));
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csDatabaseScript + "!", e));
            }

            // As in RepairCreateDatabase, file is null only when opening the script failed.
            if (file == null) return false;

            // --------------------------------------------------------
            // Change  database for currently selected database
            //
            string csDbSaved = this.DatabaseName;
            // Unlike RepairCreateDatabase, there is no switch to master: the script runs directly
            // in the named database, which must already exist.
            this.DatabaseName = csNewDbName;
            // --------------------------------------------------------

            string line = string.Empty;
            string buf = string.Empty;
            
            try
            {
                this.Connect();

                while ((line = file.ReadLine()) != null)
                {
                    // Example: the lines CREATE TABLE t ..., GO, CREATE VIEW v AS ..., GO give a
                    // first batch holding the table text followed by a ; line, sent when the
                    // CREATE VIEW line arrives, and a second batch starting with that line.
                    if (line.ToUpper().Contains("CREATE PROCEDURE ") ||
                        line.ToUpper().Contains("CREATE FUNCTION ") ||
                        line.ToUpper().Contains("CREATE TRIGGER ") ||
                        line.ToUpper().Contains("CREATE VIEW ") ||
                        line.ToUpper().Contains("CREATE VIEWPROPERTIES "))
                    {
                        // The batch collected so far is executed before the marker line starts the
                        // next one. An empty buffer (a marker on the first line) sends nothing.
                        if (buf != string.Empty)
                        {
                            IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                            // Each batch may run for up to 600 seconds.
                            SQLCommand.CommandTimeout = 600;
                            SQLCommand.CommandText = buf;
                            SQLCommand.CommandText = SQLCommand.CommandText.Replace("GO", ";");
                            TIMStackFrame.WriteLine(SQLCommand.CommandText);
                            SQLCommand.ExecuteNonQuery();
                        }
                        buf = line + "\r\n";
                    }
                    else if (line.ToUpper().Contains("CONFIG STATEMENT "))
                    {
                        if (buf != string.Empty)
                        {
                            IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                            SQLCommand.CommandTimeout = 600;
                            SQLCommand.CommandText = buf;
                            SQLCommand.CommandText = SQLCommand.CommandText.Replace("GO", ";");
                            TIMStackFrame.WriteLine(SQLCommand.CommandText);
                            SQLCommand.ExecuteNonQuery();
                        }
                        buf = line + "\r\n";
                    }
                    else
                    {
                        buf += line + "\r\n";
                    }
                }

                // Flushes whatever follows the last marker line; without this the tail of the
                // script would never run.
                if (buf != string.Empty)
                {
                    IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                    SQLCommand.CommandTimeout = 600;
                    SQLCommand.CommandText = buf;
                    SQLCommand.CommandText = SQLCommand.CommandText.Replace("GO", ";");
                    TIMStackFrame.WriteLine(SQLCommand.CommandText);
                    SQLCommand.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                CDbTools.DelegateException(e);
                this.DatabaseName = csDbSaved;
                return false;
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
                this.DatabaseName = csDbSaved;
                return false;
            }
            finally
            {
                this.Disconnect();
            }
            this.DatabaseName = csDbSaved;
            return true;
        }

        /// <summary>
        /// Runs a communication script inside one transaction. USE lines are removed and a single
        /// USE for csNewDbName is put in front, so the script runs in that database whatever
        /// database it named. There is no separate Connect: BeginTransaction opens the connection,
        /// and Commit or Abort clears the transaction and closes it. On failure, the whole script
        /// is rolled back.
        /// </summary>
        public bool RepairCommunication(string csNewDbName, string csCommunicationScript)
        {
            StreamReader file = null;

            try
            {
                file = new StreamReader(csCommunicationScript);
            }
            catch (FileNotFoundException e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csCommunicationScript + "!", e));
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(new CDbException(-1100, "Could not find database script " + csCommunicationScript + "!", e));
            }

            if (file == null) return false;

            // --------------------------------------------------------
            // Change  database for currently selected database
            //
            string csDbSaved = this.DatabaseName;
            this.DatabaseName = csNewDbName;

            // --------------------------------------------------------
            try
            {
                string line = string.Empty;
                string buf = string.Empty;

                while ((line = file.ReadLine()) != null)
                {
                    // Any line whose upper-cased text contains USE followed by a space is dropped,
                    // so only the USE statement added below selects the database.
                    if (!line.ToUpper().Contains("USE "))
                        buf += line + "\r\n";
                }

                if (buf != string.Empty)
                {
                    // The name is bracket-quoted with ] doubled; a null name is treated as empty.
                    buf = "USE [" + (csNewDbName ?? string.Empty).Replace("]", "]]") + "]\r\n" + buf;
                    this.BeginTransaction();
                    IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                    SQLCommand.CommandText = buf;
                    // This script replaces lines that hold only "go" in any case, unlike the
                    // schema scripts, which replace upper-case "GO".
                    SQLCommand.CommandText = Regex.Replace(SQLCommand.CommandText, @"^[ \t]*go[ \t]*(?=\r?$)", ";", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    TIMStackFrame.WriteLine(SQLCommand.CommandText);
                    SQLCommand.ExecuteNonQuery();
                    this.Commit();
                    
                }
            }
            catch (SqlException e)
            {
                // Rolls back the work and closes the connection before the failure is reported.
                this.Abort();
                CDbTools.DelegateException(e, "Table Communication repair failed!");
                this.DatabaseName = csDbSaved;
                return false;
            }
            catch (Exception e)
            {
                this.Abort();
                CDbTools.DelegateException(e, "Table Communication repair failed!");
                this.DatabaseName = csDbSaved;
                return false;
            }
            this.DatabaseName = csDbSaved;
            return true;
        }

        /// <summary>
        /// True when the scalar query finds a row, meaning dbo.Communication exists as a user table
        /// (type U). ExecuteScalar returns null when no row matches. A failed query is reported and
        /// the method returns false.
        /// </summary>
        public bool ExistsCommunication()
        {
            object Result = null;
            try
            {
                Connect();
                IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                SQLCommand.CommandText = "SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Communication]') AND type in (N'U')";
                TIMStackFrame.WriteLine(SQLCommand.CommandText);
                Result = SQLCommand.ExecuteScalar();
            }
            catch (Exception E)
            {
                CDbTools.DelegateException(E, "Test whether table Communication exists failed!");
            }
            finally
            {
                Disconnect();
            }
            if (Result != null)
                return true;
            return false;
        }

        /// <summary>
        /// For each communication row matching commandId, commandState and receiverId in
        /// SessionCommunication's database, finds its element from CADUniqueId and runs UpdateState
        /// in this database. Then, in a transaction on the communication database, it saves the
        /// outcome and writes a reply row addressed back to the sender. Each row gets its own
        /// transaction; a failed one is aborted and reported, and the loop moves on.
        /// </summary>
        public void UpdateStateFromCommunication(CDbSession SessionCommunication, short commandId, short commandState, int receiverId)
        {
            CCommunicationSet commSet = SessionCommunication.Database.GetCommunicationSet(commandId, commandState, receiverId);
            for (int i = 0; i < commSet.Count; i++)
            {
                CCommunication comm = commSet[i];
                CCommunicationAppDataSet commApp = new CCommunicationAppDataSet(this, comm.State);
                if (commApp == null)
                    continue;
                int nReceiverId = 0;

                for (int j = 0; j < commApp.Count; j++)
                {
                    // A match only happens when a CommunicationID row equals comm.SenderId, so
                    // nReceiverId ends up as the sender's id or stays 0. The column is cast
                    // straight to int.
                    if ((int)commApp.DataSet.Tables[commApp.TableName].Rows[j]["CommunicationID"] == comm.SenderId)
                    {
                        nReceiverId = (int)commApp.DataSet.Tables[commApp.TableName].Rows[j]["CommunicationID"];
                        break;
                    }
                }

                if (nReceiverId != 0)
                {
                    Guid gShadowElementId = Guid.Empty;
                    try
                    {
                        // A CADUniqueId that cannot be read as a Guid leaves Guid.Empty, and the
                        // row is skipped.
                        gShadowElementId = CDbTools.GetSafeGuid(comm.CADUniqueId);
                    }
                    catch { }

                    if (gShadowElementId != Guid.Empty)
                    {
                        // The row gets 500 before the update attempt and 400 only when UpdateState
                        // reports success. The state change runs in this database, outside the
                        // transaction below, so an Abort there does not undo it.
                        comm.CommandState = 500;
                        if (this.UpdateState(gShadowElementId, comm.State))
                        {
                            comm.CommandState = 400;
                        }

                        try
                        {
                            // The transaction is on the communication database, not on this
                            // instance.
                            SessionCommunication.Database.BeginTransaction();

                            // -----------------------------------------------------
                            comm.Update();

                            // send back via communication "donetos" with new state
                            if (comm.CommandState == 400)
                            {
                                // Looks for an existing reply row for this communication from
                                // receiverId to the original sender with command 161. If one is
                                // found, it is refilled from the incoming row with CommandState
                                // 200.
                                CCommunication communication2 = SessionCommunication.Database.GetCommunication(
                                                                    comm.CommunicationId,
                                                                    receiverId,
                                                                    nReceiverId,
                                                                    161
                                                                );
                                if (communication2 != null)
                                {
                                    communication2.InterfaceVersion = comm.InterfaceVersion;
                                    communication2.CommandState = 200;
                                    communication2.CommandTime = comm.CommandTime;
                                    communication2.DefinitionScope = comm.DefinitionScope;
                                    communication2.CommissNr = comm.CommissNr;
                                    communication2.ElementNr = comm.ElementNr;
                                    communication2.SlabNr = comm.SlabNr;
                                    communication2.StackNr = comm.StackNr;
                                    communication2.State = comm.State;
                                    communication2.CADUniqueId = comm.CADUniqueId;
                                }
                                else
                                {
                                    IDbCommand cmd1 = CDbConnection.NewSqlCommand(SessionCommunication.Database);
                                    // With ORDER BY CommunicationId DESC, ExecuteScalar returns
                                    // the highest id that receiverId has sent. The new reply takes
                                    // the next number: if ids 7 and 12 exist, it gets 13.
                                    cmd1.CommandText = "SELECT CommunicationID FROM dbo.Communication WHERE SenderId = " + receiverId + " ORDER BY CommunicationId DESC";
                                    TIMStackFrame.WriteLine(cmd1.CommandText);
                                    int nMaxCommId = CDbTools.GetSafeInt(cmd1.ExecuteScalar());
                                    // The new reply swaps the roles: receiverId becomes the sender
                                    // and nReceiverId (the original sender) becomes the receiver.
                                    // It carries command 161, state 200, and the incoming row's
                                    // data fields.
                                    communication2 = new CCommunication(
                                                                        SessionCommunication.Database,
                                                                        ++nMaxCommId,
                                                                        receiverId,
                                                                        nReceiverId,
                                                                        comm.InterfaceVersion,
                                                                        161,
                                                                        200,
                                                                        comm.CommandTime,
                                                                        comm.DefinitionScope,
                                                                        comm.CommissNr,
                                                                        comm.ElementNr,
                                                                        comm.SlabNr,
                                                                        comm.StackNr,
                                                                        comm.State,
                                                                        comm.CADUniqueId
                                                                        );
                                }
                                communication2.Update();
                            }

                            // ---------------

                            SessionCommunication.Database.Commit();
                        }
                        catch (Exception E)
                        {
                            // Rolls back this row's communication writes and closes that
                            // connection; the loop then continues with the next row.
                            SessionCommunication.Database.Abort();
                            CDbTools.DelegateException(E);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the element's state attribute and the mandant linked to it through the
        /// Mandant-Object relation. Then it looks for an import Action whose status input range
        /// includes State, and runs that action. Returns false when the attribute, the relation,
        /// the action or DoAction is missing or fails.
        /// </summary>
        public bool UpdateState(Guid ElementID, short State)
        {

            CAttribElementState attribElementState = this.GetAttribElementState(ElementID);
            if (attribElementState == null)
            {
                return false;
            }
            CRelationSet relationSet = this.GetOppositeRelationSet(attribElementState.State, "Mandant-Object");
            if (relationSet.Count == 0)
            {
                return false;
            }

            // When several relations exist, only the first one's ObjectID is used as the mandant.
            Guid gMandantId = relationSet[0].ObjectID;
            Guid ActionID = Guid.Empty;

            try
            {
                this.Connect();

                IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                // The range check is inclusive at both ends. For example, StatusInputFrom 100 and
                // StatusInputTo 300 match a State of 100, 200 or 300. When several rows match,
                // ExecuteScalar takes the first one.
                SQLCommand.CommandText =
                    "SELECT viewCommConnection.CommObjectID " +
                    "FROM viewCommConnection INNER JOIN " +
                    "     tabObject ON viewCommConnection.CommObjectID = tabObject.ObjectID " +
                    "WHERE (tabObject.ObjectName = 'Action') AND (viewCommConnection.Import = 1) AND " +
                    "      (viewCommConnection.StatusInputFrom <= " + State + ") AND (viewCommConnection.StatusInputTo >= " + State + ") AND " +
                    "      (viewCommConnection.MandantID = '" + gMandantId + "')";
                TIMStackFrame.WriteLine(SQLCommand.CommandText);
                ActionID = CDbTools.GetSafeGuid(SQLCommand.ExecuteScalar());
            }
            catch (Exception E)
            {
                // A failed query is reported and leaves ActionID empty, so the method ends in
                // false.
                CDbTools.DelegateException(E);
            }
            finally
            {
                this.Disconnect();
            }


            if (ActionID != Guid.Empty)
            {
                // The state manager must be initialised with the mandant before ActionBase uses
                // it.
                var spm = new CommunicationStateManager(this);
                
                spm.Init(gMandantId);
                
                var action = new Dormebex.Talrinix.StatusManagement.ActionBase(ElementID, ActionID, spm);

                if (action != null && action.DoAction())
                {
                    return true;
                }
            }
            return false;

        }

        // ---------------------------------------------------------------------------
        // Database-Transaction and Connection
        // ---------------------------------------------------------------------------
        public virtual void BeginTransaction()
        {
            // Uses the instance's configured IsoLevel.
            this.BeginTransaction(this.IsoLevel);
        }

        public virtual void BeginTransaction(IsolationLevel isolationLevel)
        {
            try
            {
                // Runs before the duplicate check. While a transaction is set, Connect does
                // nothing, so the open connection is reused.
                Connect();
                if (this.sqlTransaction != null)
                {
                    CDbTools.DelegateException(new CDbException(-1090, "SQL transaction already exists"));
                }

                // From here until Commit or Abort, Connect and Disconnect do nothing, and every
                // helper on this instance shares this connection.
                this.sqlTransaction = this.SqlConnection.BeginTransaction(isolationLevel);
            }
            catch (SqlException E)
            {
                CDbTools.DelegateException(E, "CDatabase.BeginTransaction() method failed");
            }
            catch (Exception E)
            {
                CDbTools.DelegateException(E, "CDatabase.BeginTransaction() method failed");
            }
        }

        /// <summary>
        /// Commits, or rolls back when the commit fails. The field is cleared before Disconnect in
        /// the finally block; in the other order, Disconnect would still see the transaction and
        /// leave the connection open. Calling it with no transaction reports error -1080 and still
        /// runs the finally block.
        /// </summary>
        public virtual void Commit()
        {
            try
            {
                if (this.sqlTransaction != null)
                {
                    this.sqlTransaction.Commit();
                }
                else
                {
                    CDbTools.DelegateException(new CDbException(-1080, "No transaction"));
                }
            }
            catch (SqlException E)
            {
                sqlTransaction.Rollback();
                CDbTools.DelegateException(E, "CDatabase.Commit() method failed");
            }
            catch (Exception E)
            {
                sqlTransaction.Rollback();
                CDbTools.DelegateException(E, "CDatabase.Commit() method failed");
            }
            finally
            {
                this.sqlTransaction = null;
                this.Disconnect();
            }
        }

        /// <summary>
        /// Rolls back if a transaction exists; without one it only makes sure the connection is
        /// closed. Clearing the field before Disconnect lets the close actually happen.
        /// </summary>
        public virtual void Abort()
        {
            try
            {
                if (this.sqlTransaction != null)
                {
                    this.sqlTransaction.Rollback();
                }
            }
            catch (SqlException E)
            {
                CDbTools.DelegateException(E, "CDatabase.Abort() method failed");
            }
            catch (Exception E)
            {
                CDbTools.DelegateException(E, "CDatabase.Abort() method failed");
            }
            finally
            {
                this.sqlTransaction = null;
                this.Disconnect();
            }
        }

        /// <summary>
        /// Opens only when no transaction is active and the connection is not already open, so
        /// nested Connect and Disconnect pairs inside a transaction leave it open.
        /// </summary>
        public virtual void Connect()
        {
            if (this.sqlTransaction == null &&
                this.sqlConnect.State != System.Data.ConnectionState.Open)
            {
                this.sqlConnect.Open();
            }
        }

        /// <summary>
        /// Closes only outside a transaction and when not already closed. Each real close also
        /// drops the bulk-copy object, which was tied to that connection.
        /// </summary>
        public virtual void Disconnect()
        {
            if (this.sqlTransaction == null &&
                this.sqlConnect.State != System.Data.ConnectionState.Closed)
            {
                this.sqlConnect.Close();
                this.UnInitSqlBulkCopy();
            }
        }

        /// <summary>
        /// Disconnect runs first, so the bulk copy is released before the base class closes.
        /// </summary>
        public override void Close()
        {
            this.Disconnect();
            base.Close();
        }
        // ------------------------------------------------------------

        #region - Hilffunction necessary for temporary table  -

        public bool WaitForDbCreating(int nMilliseconds)
        {
            DateTime dtBegin = DateTime.Now;
            TimeSpan ts = TimeSpan.Zero;

            while (ts.TotalMilliseconds < nMilliseconds)
            {
                try
                {
                    try
                    {
                        this.Connect();
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(10);
                        ts = DateTime.Now - dtBegin;
                        continue;
                    }
                }
                finally
                {
                    this.Disconnect();
                }
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Returns COUNT(*) for the table, or -1 after a reported failure. The name is inserted as
        /// written, so a name that needs quoting must arrive already bracketed, such as
        /// [dbo].[Communication].
        /// </summary>
        public int GetRecordsCount(string csTableName)
        {
            int nCount = -1;
            try
            {
                Connect();
                IDbCommand SQLCommand = CDbConnection.NewSqlCommand(this);
                SQLCommand.CommandText = "SELECT COUNT(*) FROM " + csTableName;
                TIMStackFrame.WriteLine(SQLCommand.CommandText);
                nCount = CDbTools.GetSafeInt(SQLCommand.ExecuteScalar());
            }
            catch (Exception E)
            {
                CDbTools.DelegateException(E, "Getting records count operation failed for table " + csTableName + "!");
            }
            finally
            {
                Disconnect();
            }

            return nCount;
        }

        public void ActivateDatabase()
        {
            this.ActivateDatabase(false);
        }
        public void ActivateDatabase(bool bSilent)
        {
            bool exists = false;
        }

        /// <summary>
        /// Returns the directory part of FileName, including the trailing backslash:
        /// D:\Data\Db1.mdf gives D:\Data\. With no backslash, LastIndexOf returns -1 and the result
        /// is empty. FileName is read twice, so an empty cache means two lookups.
        /// </summary>
        public string GetSQLDataRoot()
        {
            return this.FileName.Substring(0, this.FileName.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// Creates a bulk copy only when the connection is a SqlConnection and a SqlTransaction is
        /// active, so the bulk rows become part of that transaction. Otherwise it returns false
        /// with no bulk copy set. Any previous instance is closed first.
        /// </summary>
        public virtual bool InitSqlBulkCopy()
        {
            this.UnInitSqlBulkCopy();
            if (this.SqlConnection is SqlConnection)
            {
                SqlConnection sqlConnection = (SqlConnection)this.SqlConnection;
                if (this.Transaction != null && this.Transaction is SqlTransaction)
                {
                    SqlTransaction sqlTransaction = (SqlTransaction)this.Transaction;
                    this.sqlBulkCopy = new SqlBulkCopy(sqlConnection, SqlBulkCopyOptions.Default, sqlTransaction);
                    if (this.sqlBulkCopy != null)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calling it a second time does nothing, because the field is null after the first call.
        /// </summary>
        public virtual void UnInitSqlBulkCopy()
        {
            if (this.sqlBulkCopy != null)
            {
                this.sqlBulkCopy.Close();
                this.sqlBulkCopy = null;
            }
        }

    }
    // ---------------------------------------------------------------------------
}
