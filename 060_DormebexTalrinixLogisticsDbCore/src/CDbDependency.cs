/*
 * Watches the results of a SQL command through SQL Server query notifications (SqlDependency) and
 * raises LoadChangedData each time they change. The constructor numbers the instance, builds its
 * connection string and starts the listener through Reset. Start checks that Service Broker is
 * enabled and that a SQLDependencyCommand handler is set, then opens a private connection and
 * calls GetData. GetData builds the command from that handler, attaches a one-shot SqlDependency,
 * executes the command and raises LoadChangedData. When a notification arrives,
 * dependency_OnChange moves it to the ISynchronizeInvoke's thread if needed and calls GetData
 * again, which registers the next subscription. Stop deletes this instance's temporary table,
 * releases the listener and closes the connection.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	using System;
    using System.Security;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Sql;
    using System.Security.Cryptography;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Dormebex.Talrinix.Logistics.DbTools;

	public class CDbDependency
	{
        // Zählvariable für Dependencies.
        [ThreadStatic]
        private static long GlobalDependencyNr = 0;

		public event GetSQlCommandEvent SQLDependencyCommand;
		public event LoadChangedDataEvent LoadChangedData;
		public event SQlConditionForCommandEvent CreateSQlConditionForCommand;
		public event OnChangeEventHandler SQLErrorNotifications;

		CDatabase                m_database                = null;
		/// <summary>
		/// Cached broker flag: -1 means not queried yet, 1 means enabled, and any other value means
		/// disabled.
		/// </summary>
		int                      m_is_broker_enabled       = -1;
		/// <summary>
		/// Cached result of CanRequestNotifications, using the same -1 / 1 / 0 scheme.
		/// </summary>
		int                      m_CanRequestNotifications = -1;
		/// <summary>
		/// True only while this instance holds a successful SqlDependency.Start on
		/// m_ConnectionString, so ReleaseListener knows whether it must call Stop.
		/// </summary>
		bool                     m_bNotifications          = false;

		string m_ConnectionString = String.Empty;
		SqlConnection m_Connection = null;
		SqlCommand m_Command  = null;
		ISynchronizeInvoke m_ISynchronizeInvoke = null;

        // Dependency-Variable
        private long dependencyNr = 0;

        internal CDatabase Database
        {
            get
            {
                return m_database;
            }
        }

		public CDbDependency(CDatabase database, ISynchronizeInvoke i)
		{
            // Zählung der Dependencies.
			GlobalDependencyNr++;
            dependencyNr = GlobalDependencyNr;

			m_database = database;
			m_ISynchronizeInvoke = i;
			if(Database.TrustedConnection)
			{
				m_ConnectionString = Database.SqlConnection.ConnectionString;
			}
			else
			{
				// For a connection that is not trusted, the current user's password is appended,
				// because the listener and the private connection are both opened from this
				// string.
				m_ConnectionString = Database.SqlConnection.ConnectionString + "; Password=" + Database.Session.CurrentUser.Password;
			}
			Reset ();
		}
			
		public bool Start ()
		{
			if(Is_broker_enabled == false)
			{
				// No broker - no notification service
				return(false);
			}
			if(SQLDependencyCommand == null)
			{
				// No command - no notifications
				return(false);
			}
			// Stop clears m_bNotifications, so a later Start restarts the listener before it
			// subscribes again.
			if(!m_bNotifications)
			{
				// The listener released by Stop is started again
				Reset ();
			}
			if(m_Connection == null)
			{
				// Create Connection
				m_Connection = new SqlConnection(m_ConnectionString);
			}
			if(m_Connection.State != ConnectionState.Open)
			{
				// Open new Connection
				m_Connection.Open();
			}
			// Get Data
			GetData (new SqlNotificationEventArgs(SqlNotificationType.Unknown,SqlNotificationInfo.Unknown,SqlNotificationSource.Unknown));
			return(true);
		}
		public void Stop ()
		{
			if(Database != null)
			{
                // remove Tabelles für die Dependency
                CStoredProcedures.DeleteDependencyTemporaryTable(dependencyNr, Database);
            }
			ReleaseListener ();
			if(m_Connection != null)
			{
				m_Connection.Close();
				m_Connection = null;
			}
		}
		public void Reset ()
		{
			ReleaseListener ();
			try
			{
				// If this fails, m_bNotifications stays false, and CanRequestNotifications then
				// returns false without caching an answer.
				SqlDependency.Start(m_ConnectionString);
				m_bNotifications = true;
			}
			catch
			{
				// Beim Start des Notification-Services ist etwas schiefgelaufen.
				m_bNotifications = false;
			}
		}
		/// <summary>
		/// Stops the listener only when this instance started it, so the shared start count is
		/// lowered once per start.
		/// </summary>
		private void ReleaseListener ()
		{
			if(m_bNotifications)
			{
				SqlDependency.Stop(m_ConnectionString);
				m_bNotifications = false;
			}
		}
		~CDbDependency ()
		{
			ReleaseListener ();
			if(m_Connection != null)
			{
				m_Connection.Close();
				m_Connection = null;
			}
		}

		public bool Is_broker_enabled
		{
			get
			{
				// The query runs once. If it throws, the field stays -1, so the property returns
				// false and tries again on its next read.
				if(m_is_broker_enabled == -1)
				{
					try
					{
						Database.Connect ();
						// Gibt es den Broker?
						IDbCommand cmd = CDbConnection.NewSqlCommand(Database);
						cmd.CommandText = ("SELECT is_broker_enabled FROM sys.databases WHERE name = @name");
						cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, Database.DatabaseName ?? string.Empty));
                        TIMStackFrame.WriteLine(cmd.CommandText);
						m_is_broker_enabled = CDbTools.GetSafeInt(cmd.ExecuteScalar());
					}
					catch(Exception e)
					{
						CDbTools.DelegateException(e);
					}
					finally
					{
						Database.Disconnect ();
					}
				}
				return(m_is_broker_enabled == 1);
			}
		}
		public bool CanRequestNotifications ()
		{
			// An answer is cached only once the broker and the listener are both available; until
			// then the method returns false and asks again next time.
			if((m_CanRequestNotifications == -1) && Is_broker_enabled && m_bNotifications)
			{
				try
				{
					SqlClientPermission sqlPermission = new SqlClientPermission(PermissionState.Unrestricted);
					sqlPermission.Demand ();
					m_CanRequestNotifications = 1;
				}
				catch
				{
					// Kann Datenbank-Notifications nicht anstossen
					m_CanRequestNotifications = 0;
				}
			}
			return(m_CanRequestNotifications == 1);
		}

		private void dependency_OnChange (object sender, SqlNotificationEventArgs e)
		{
			// Notifications arrive off the owner's thread, so the same handler is queued on the
			// owner thread and returns at once.
			if(m_ISynchronizeInvoke.InvokeRequired == true)
			{
				OnChangeEventHandler handler = new OnChangeEventHandler(dependency_OnChange);
				object[] Params = new object[2];
				Params [0] = sender;
				Params [1] = e;
				m_ISynchronizeInvoke.BeginInvoke(handler, Params);
				return;
			}
			SqlDependency dependency = (SqlDependency)sender;
			// Notification wird immer nur für einen Befehl angefordert
			dependency.OnChange -= new OnChangeEventHandler(dependency_OnChange);

			GetData(e);
		}

		private void GetData(SqlNotificationEventArgs e)
		{
			try
			{
				// Raised on every call, including the initial call from Start, before any
				// filtering.
				if (SQLErrorNotifications != null) SQLErrorNotifications(null, e);
				if (e!=null)
				{
					// A Subscribe/Statement notification returns without registering a new
					// dependency, so this instance gets no more notifications until Start runs
					// again.
					if(e.Type == SqlNotificationType.Subscribe)
						if(e.Source == SqlNotificationSource.Statement)
							return;
				}
				if(m_Connection != null)
				{
					SqlDependency dependency = new SqlDependency ();
					// Start has already checked that this handler is set.
					m_Command = new SqlCommand(SQLDependencyCommand(dependencyNr), m_Connection);
					m_Command.CommandType = CommandType.Text;
					// Sofortige Notifications unterdrücken, sonst erhält man kontinuierlich Notifications...
					m_Command.Notification = null;
					dependency.AddCommandDependency(m_Command);
					if(CreateSQlConditionForCommand != null)
					{
						// The condition handler is consulted only on the initial load; a false
						// result skips the subscription and LoadChangedData.
						if (e!=null)
							if((e.Type == SqlNotificationType.Unknown) && 
								(e.Source == SqlNotificationSource.Unknown) && 
								(e.Info == SqlNotificationInfo.Unknown))
								if(CreateSQlConditionForCommand(dependencyNr) == false)
								{
									// Nichts zu tun
									return;
								}
					}
					// The handler is attached before execution, because executing the command is
					// what registers the subscription on the server.
					dependency.OnChange += new OnChangeEventHandler(dependency_OnChange);
					// Daten holen...
					SqlDataReader reader = m_Command.ExecuteReader();
                    // The rows are not read here; LoadChangedData is expected to load the data.
                    reader.Close();
					if(LoadChangedData != null)
					{
						LoadChangedData (null, e);
					}
				}
			}
			catch(Exception exc)
			{
				CDbTools.DelegateException(exc);
			}
		}

	}
}
