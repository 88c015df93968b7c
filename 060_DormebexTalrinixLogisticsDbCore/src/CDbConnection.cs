/*
 * Provides per-thread diagnostic logging to a stream writer, and a base connection class that
 * holds SQL Server connection settings plus static factories for SqlClient objects. TIMStackFrame
 * keeps a thread-static writer and line counter. Assigning a writer enables auto-flush and resets
 * the counter; assigning null closes and detaches it. Every write method does nothing while no
 * writer is set. CDbConnection stores server, database, timeout, isolation level and
 * trusted-connection settings, and most of their setters call the virtual UpdateConnectionString
 * hook. The factories return SqlClient commands, adapters and parameters through ADO.NET
 * interfaces, wiring commands to a database's connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Types;
using System.ComponentModel;
using System.Windows.Forms;
using Dormebex.Talrinix.PPManager.Resource;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class TIMStackFrame
    {
        /// <summary>
        /// Both fields are per thread. On a thread that never assigned WriteLogFile the writer is
        /// null and the counter 0, so logging on that thread is off.
        /// </summary>
        [ThreadStatic] private static UInt64 _count;
        [ThreadStatic] private static System.IO.StreamWriter _logFile;

        private static string DateTimeString
        {
            // Uses the invariant culture so the stamp does not depend on the user's locale.
            // Hyphens in the time part keep the stamp usable inside a file name.
            get { return System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff", System.Globalization.CultureInfo.InvariantCulture); }
        }

        public static string NewLogFileName
        {
            // Gives only a file name with no directory. It is unique per millisecond on the clock,
            // because it embeds the timestamp.
            get { return "bim+Core" + "_" + DateTimeString + ".log"; }
        }

        public static System.IO.StreamWriter WriteLogFile
        {
            get { return _logFile; }
            // Null detaches the writer and any non-null value attaches one. Both branches restart
            // entry numbering at 1 for the current thread only.
            set
            {
                if (value == null)
                {
                    if (_logFile != null)
                    {
                        _logFile.Close();
                    }

                    _logFile = null;
                    _count = 0;
                }
                else
                {
                    _logFile = value;
                    // Auto-flush pushes each WriteLine to the underlying stream at once instead of
                    // buffering it.
                    _logFile.AutoFlush = true;
                    _count = 0;
                }
            }
        }

        public static void WriteLine(string cmd)
        {
            if (WriteLogFile == null) { return; }
            // The counter is incremented before it is concatenated, so the first entry after
            // attaching a writer is numbered ###1###.
            WriteLogFile.WriteLine("###" + (_count += 1) + "###" + DateTimeString);
            WriteLogFile.WriteLine(cmd);
        }

        /// <summary>
        /// Writes exactly the same header and text as WriteLine(string). No stack trace is written
        /// by either method.
        /// </summary>
        public static void WriteLineWithoutStackTrace(string cmd)
        {
            if (WriteLogFile == null) { return; }
            WriteLogFile.WriteLine("###" + (_count += 1) + "###" + DateTimeString);
            WriteLogFile.WriteLine(cmd);
        }

        /// <summary>
        /// Writes a settings header without an entry number. database must be non-null whenever a
        /// writer is attached, or reading FileName throws.
        /// </summary>
        public static void WriteLine(CDatabase database, string originatingSystem)
        {
            if (WriteLogFile != null)
            {
                // The leading newline puts a blank line before the block. The FileName line gets
                // one too.
                WriteLogFile.WriteLine("\nVersion   : " + originatingSystem);
                WriteLogFile.WriteLine("\nFileName          : " + database.FileName);
                WriteLogFile.WriteLine("ServerName        : " + database.ServerName);
                WriteLogFile.WriteLine("DatabaseName      : " + database.DatabaseName);
                // ToShortDateString formats with the current culture, unlike the invariant entry
                // timestamps.
                WriteLogFile.WriteLine("Scrpit Database   : " + PPResource.ReleaseDateForDatabase.ToShortDateString());
                WriteLogFile.WriteLine("Scrpit Tables     : " + PPResource.ReleaseDateForTables.ToShortDateString());
                WriteLogFile.WriteLine("Scrpit Procedures : " + PPResource.ReleaseDateForProcedures.ToShortDateString());
                WriteLogFile.WriteLine("Scrpit Views      : " + PPResource.ReleaseDateForViews.ToShortDateString());
            }
        }
    }

    /// <summary>
    /// Base class for connection settings. The constructors assign fields directly, so
    /// UpdateConnectionString does not run during construction.
    /// </summary>
    public class CDbConnection
    {
        // operation delegate
        public delegate void DbOperation();

        #region Properties
        [Browsable(false)]
	    public CDbSession Session
	    {
		    get { return dbSession;}
		    set { dbSession = value;}
	    }

        [Browsable(false)]
        public string ServerName
        {
            get { return csServerName; }
            // The value is stored before the hook runs, so an override sees the new server name.
            set
            {
                csServerName = value;
                UpdateConnectionString();
            }
        }

        [Browsable(false)]
        public string DatabaseName
        {
            get { return csDatabaseName; }
            set
            {
                csDatabaseName = value;
                UpdateConnectionString();
            }
        }

        [Browsable(false)]
        public int TimeOut
        {
            get { return nTimeOut; }
            set
            {
                nTimeOut = value;
                UpdateConnectionString();
            }
        }

        [Browsable(false)]
        public IsolationLevel IsoLevel
        {
            get { return trIsoLevel; }
            set
            {
                trIsoLevel = value;
                UpdateConnectionString();
            }
        }

        [Browsable(false)]
        internal string CommandText
        {
            get { return csCommandText; }
            set { csCommandText = value; }
        }

        [Browsable(false)]
        public bool TrustedConnection
        {
            get { return bTrustedConnection; }
            set
            {
                bTrustedConnection = value;
                UpdateConnectionString();
            }
        }

        [Browsable(false)]
        public bool Pooling
        {
            get { return bPooling; }
            // Unlike the other settings, changing Pooling does not call UpdateConnectionString.
            set { bPooling = value; }
        }
        #endregion

        #region Member Variables
        protected string csServerName = string.Empty;
        protected string csDatabaseName = string.Empty;
        private CDbSession dbSession;
        /// <summary>
        /// Default of 180 seconds. The command factories below set their own fixed 180 rather than
        /// reading this field.
        /// </summary>
        private int nTimeOut = 180;  // seconds
        private System.Data.IsolationLevel trIsoLevel = IsolationLevel.ReadCommitted;
        private string csCommandText;
        private bool bTrustedConnection;
        private bool bPooling = true;
        #endregion

        #region Construction
        public CDbConnection()
        {
        }

        public CDbConnection(string csSqlServer, string csDbName)
        {
            csServerName = csSqlServer;
            csDatabaseName = csDbName;
        }

        /// <summary>
        /// Copy constructor. A null argument leaves every default in place. CommandText is not
        /// copied, and the session reference is shared with the source.
        /// </summary>
        public CDbConnection(CDbConnection Connection)
        {
            if (Connection == null)
                return;

            csServerName = Connection.csServerName;
            csDatabaseName = Connection.csDatabaseName;
            dbSession = Connection.dbSession;
            nTimeOut = Connection.nTimeOut;
            trIsoLevel = Connection.trIsoLevel;
            bTrustedConnection = Connection.bTrustedConnection;
            this.Pooling = Connection.Pooling;
        }
        #endregion

        #region Overloadables
        /// <summary>
        /// Called by the ServerName, DatabaseName, TimeOut, IsoLevel and TrustedConnection setters.
        /// The base version does nothing.
        /// </summary>
        protected virtual void UpdateConnectionString()
        {
            // virtual
            // will be overloaded in derived classes
        }

        public virtual void Close()
        {
            // virtual
            // will be overloaded in derived classes
        }
        #endregion

        #region SqlClient
        public static IDbConnection NewSqlConnection()
        {
            // The connection has no connection string yet, so the caller must set one before
            // opening it.
            IDbConnection sqlConnection = new SqlConnection();
            return sqlConnection;
        }

        public static IDbCommand NewSqlCommand(CDbObject Object)
        {
            IDbCommand sqlCommand = new SqlCommand();
            // Takes both connection and transaction from the object's database, so the command
            // runs inside whatever transaction that database currently holds.
            sqlCommand.Connection = Object.Database.SqlConnection;
            sqlCommand.Transaction = Object.Database.Transaction;
            sqlCommand.CommandText = Object.CommandText;
            // Fixed at 180 seconds regardless of the TimeOut property.
            sqlCommand.CommandTimeout = 180;
            return sqlCommand;
        }
        /// <summary>
        /// Like the CDbObject overload but leaves CommandText empty for the caller to fill in.
        /// </summary>
        public static IDbCommand NewSqlCommand(CDatabase Database)
        {
            IDbCommand sqlCommand = new SqlCommand();

            sqlCommand.Connection = Database.SqlConnection;
            sqlCommand.Transaction = Database.Transaction;
            sqlCommand.CommandTimeout = 180;
            return sqlCommand;
        }
        public static IDbDataAdapter NewSqlDataAdapter()
        {
            IDbDataAdapter sqlAdapter = new SqlDataAdapter();
            return sqlAdapter;
        }
        public static IDbDataParameter NewSqlParameter(string csName, System.Data.SqlDbType dbType)
        {
            IDbDataParameter sqlParameter = new SqlParameter(csName, dbType);
            return sqlParameter;
        }
        public static IDbDataParameter NewSqlParameter(CDbAttrib Attrib)
        {
            // The attribute name gets an "@" prefix, so an attribute named Id becomes parameter
            // @Id. Its value is assigned unchanged.
            IDbDataParameter sqlParameter = new SqlParameter("@" + Attrib.Name, Attrib.DataType);
            sqlParameter.Value = Attrib.Value;
            return sqlParameter;
        }
        public static IDbDataParameter NewSqlParameter(string csName, System.Data.SqlDbType dbType, object Value)
        {
            IDbDataParameter sqlParameter = new SqlParameter(csName, dbType);
            sqlParameter.Value = Value;
            return sqlParameter;
        }
        #endregion
    }
}
