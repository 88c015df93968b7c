/*
 * Queues rows for a Communication table in one of two column layouts chosen by CommandMode, then
 * inserts them in one transaction. The constructor loads only the row with the highest
 * CommunicationId, to get the column schema. It then empties the table and records in
 * lastCommunicationID whether any row existed. RecordStatusChange (160 layout) and
 * RecordElementChange (112 layout) each add a row with the next id, looking up the sender's latest
 * id once if the table was not empty. UpdateAll sends the added rows through the insert adapter
 * for the current mode.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public class CommunicationDataSet : CDbSet
	{
		/// <summary>
		/// Each value equals the CommandId written into the rows of that mode: RecordStatusChange
		/// writes 160 and RecordElementChange writes 112.
		/// </summary>
		public enum CommandMode { CommandID_112 = 112, CommandID_160 = 160 }

		/// <summary>
		/// -1 means the table had rows and the next id must first be read from the database; 0
		/// means it was empty, so the first row gets id 1 with no query; any other value is the
		/// last id handed out.
		/// </summary>
		int lastCommunicationID = 0;
		CommunicationDataSet.CommandMode commandMode = CommunicationDataSet.CommandMode.CommandID_160;

		/// <summary>
		/// Any other enum value throws before TableName is set; the valid ones load the schema at
		/// once, so constructing this contacts the database.
		/// </summary>
		public CommunicationDataSet(CDatabase database, string tableName, CommunicationDataSet.CommandMode commandMode) : base(database)
		{
			switch (commandMode)
			{
				case CommandMode.CommandID_112:
				case CommandMode.CommandID_160:
					this.TableName = tableName;
					this.commandMode = commandMode;
					this.FillData();
					break;
				default:
					throw new InvalidEnumArgumentException();
			}
		}
		/// <summary>
		/// Loading happens only through FillData in the constructor.
		/// </summary>
		internal override void Populate() { throw new NotSupportedException(); }

		/// <summary>
		/// Does nothing when Session is null, leaving DataSet without tables; the Record methods
		/// write to Tables[0], so they need this load to have succeeded.
		/// </summary>
		void FillData()
		{
			if (this.Session != null)
			{
				if (this.DataSet.Tables.Count > 0) { this.DataSet.Tables.Clear(); }
				try
				{
					this.Database.Connect();
					this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
					this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(this.TableName);
					// Maps the adapter's default result name "Table" to TableName, so the filled
					// table takes that name.
					this.sqlDataAdapter.TableMappings.Add("Table", this.TableName);
					TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
					this.sqlDataAdapter.Fill(this.DataSet);
					// The query returns at most the rows holding the maximum id, so any row means
					// the table is not empty and the id must be looked up later.
					if (DataSet.Tables[0].Rows.Count > 0) { this.lastCommunicationID = -1; }
					else { this.lastCommunicationID = 0; }
					// Removing the loaded row and accepting leaves an empty table with the right
					// columns, so GetChanges later returns only rows added by the Record methods.
					this.DataSet.Tables[0].Rows.Clear();
					this.DataSet.Tables[0].AcceptChanges();
				}
				catch (Exception exc)	{ CDbTools.DelegateException(exc, "CommunicationDataSet initialization failed"); }
				finally
				{
					// Errors from Disconnect are ignored so they cannot replace the outcome of the
					// load.
					try { this.Database.Disconnect(); }
					catch (Exception) { }
				}
			}
		}

		string CreateSelectCommand(string tableName)
		{
			switch (commandMode)
			{
				case CommandMode.CommandID_112: return this.SelectCommand_112(tableName); 
				case CommandMode.CommandID_160: return this.SelectCommand_160(tableName); 
				default: throw new InvalidEnumArgumentException();
			}
		}

		/// <summary>
		/// Column order must match the 17-entry values array in RecordElementChange, because
		/// Rows.Add with an object array fills columns by position.
		/// </summary>
		string SelectCommand_112(string tableName)
		{
			return	"SELECT CommunicationId, SenderId, ReceiverId, InterfaceVersion, CommandId, CommandState, CommandTime, " +
							"CommissNr, ElementNr, ElmFormType, ProdStart, ProdEnd, SubDirId, CADDataFormat, CADIFVersion, " +
							"InsertMode, CADUniqueId " +
							"FROM " + tableName + " WHERE CommunicationId =(SELECT MAX(CommunicationId) FROM " + tableName + ")";
		}

		/// <summary>
		/// Column order must match the 14-entry values array in RecordStatusChange, since rows are
		/// filled by position.
		/// </summary>
		string SelectCommand_160(string tableName)
		{
			return	"SELECT CommunicationId, SenderId, ReceiverId, InterfaceVersion, CommandId, CommandState, CommandTime, " +
							"DefinitionScope, CommissNr, ElementNr, SlabNr, StackNr, State, CADUniqueId " +
							"FROM " + tableName + " WHERE CommunicationId =(SELECT MAX(CommunicationId) FROM " + tableName + ")";
		}

		/// <summary>
		/// Valid only in 160 mode. Writes fixed InterfaceVersion 206, CommandId 160, CommandState
		/// 200 and DefinitionScope 4, leaves SlabNr and StackNr null, and stores status in State
		/// and elementID in CADUniqueId.
		/// </summary>
		public void RecordStatusChange(int senderID, int receiverID, int status, Guid elementID, DateTime changeTime, string CommisNr, int ElementNr)
		{
			if (commandMode != CommunicationDataSet.CommandMode.CommandID_160) { throw new InvalidOperationException(); }
			// The lookup runs only while the flag is -1; after it succeeds, ids come from the
			// in-memory counter for every sender.
			if (this.lastCommunicationID == -1)
			{
				try
				{
					this.Database.Connect();
					IDbCommand cmd = CDbConnection.NewSqlCommand(this);
					// ExecuteScalar returns the first column of the first row, which with this
					// ordering is the sender's highest CommunicationId in dbo.Communication.
					cmd.CommandText = "SELECT CommunicationID FROM dbo.Communication WHERE SenderId = " + senderID + " ORDER BY CommunicationId DESC";
					TIMStackFrame.WriteLine(cmd.CommandText);
					this.lastCommunicationID =  CDbTools.GetSafeInt(cmd.ExecuteScalar());
				}
				catch (Exception exc) { CDbTools.DelegateException(exc, "Getting last CommunicationId for SenderId operation failed!"); return; }
				finally { this.Database.Disconnect(); }
			}
			// The assignment both advances the field and stores the new value in the row. For
			// example, a lookup result of 41 gives this row id 42, and the next call uses 43.
			object[] values = new object[]{this.lastCommunicationID = this.lastCommunicationID+1, senderID, receiverID, 206, 160, 200, changeTime, 4, CommisNr, ElementNr,
															DBNull.Value, DBNull.Value, status, elementID};
			// The row is only added to the DataSet in Added state; nothing reaches the database
			// until UpdateAll.
			this.DataSet.Tables[0].Rows.Add(values);
		}

		/// <summary>
		/// Valid only in 112 mode. Writes fixed InterfaceVersion 206, CommandId 112 and
		/// CommandState 200, fixed ElmFormType, CADDataFormat, CADIFVersion and InsertMode values,
		/// and today's date at midnight as both ProdStart and ProdEnd.
		/// </summary>
		public void RecordElementChange(int senderID, int receiverID, Guid elementID, DateTime changeTime, string CommisNr, int ElementNr, int SubDirId)
		{
			if (commandMode != CommunicationDataSet.CommandMode.CommandID_112) { throw new InvalidOperationException(); }
			if (this.lastCommunicationID == -1)
			{
				try
				{
					this.Database.Connect();
					IDbCommand cmd = CDbConnection.NewSqlCommand(this);
					cmd.CommandText = "SELECT CommunicationID FROM dbo.Communication WHERE SenderId = " + senderID + " ORDER BY CommunicationId DESC";
					TIMStackFrame.WriteLine(cmd.CommandText);
					this.lastCommunicationID = CDbTools.GetSafeInt(cmd.ExecuteScalar());
				}
				catch (Exception exc) { CDbTools.DelegateException(exc, "Getting last CommunicationId for SenderId operation failed!"); return; }
				finally { this.Database.Disconnect(); }
			}
			// Same increment-and-store as in RecordStatusChange, with the values in the 112 column
			// order.
			object[] values = new object[]{this.lastCommunicationID = this.lastCommunicationID+1, senderID, receiverID, 206, 112, 200, changeTime, CommisNr, ElementNr,
															0/*ElmFormType*/, DateTime.Today, DateTime.Today, SubDirId, 10/*CADDataFormat*/, 0/*CADIFVersion*/, 2/*InsertMode*/, elementID};
			this.DataSet.Tables[0].Rows.Add(values);
		}

		/// <summary>
		/// Each access builds a new adapter for the current mode; none is cached.
		/// </summary>
		SqlDataAdapter InsertCommunicationDataAdapter
		{
			get 
			{
				switch (commandMode)
				{
					case CommandMode.CommandID_112: return this.InsertCommunicationDataAdapter_112;
					case CommandMode.CommandID_160: return this.InsertCommunicationDataAdapter_160;
					default: throw new InvalidEnumArgumentException();
				}
			}
		}

		/// <summary>
		/// Only an InsertCommand is set, so this adapter can write Added rows only.
		/// </summary>
		SqlDataAdapter InsertCommunicationDataAdapter_112
		{
			get 
			{
				SqlDataAdapter	dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(this.Database);
				dataAdapter.InsertCommand.CommandType = CommandType.Text;
				dataAdapter.InsertCommand.CommandText = "INSERT INTO [Communication] " +
                                    "([CommunicationId], [SenderId], [ReceiverId], [InterfaceVersion], [CommandId], [CommandState], [CommandTime], [CommissNr], [ElementNr], [ElmFormType], [ProdStart], [ProdEnd], [SubDirId], [CADDataFormat], [CADIFVersion], [InsertMode], [CADUniqueId]) " +
                                    "VALUES (@CommunicationId, @SenderId, @ReceiverId, @InterfaceVersion, @CommandId, @CommandState, @CommandTime, @CommissNr, @ElementNr, @ElmFormType, @ProdStart, @ProdEnd, @SubDirId, @CADDataFormat, @CADIFVersion, @InsertMode, @CADUniqueId)";
				// Each parameter reads its value from the Current version of the DataRow column
				// named in SourceColumn, so these names must match the columns of the 112 SELECT.
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommunicationId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "CommunicationId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SenderId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "SenderId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReceiverId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "ReceiverId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@InterfaceVersion", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "InterfaceVersion", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandId", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "CommandId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandState", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "CommandState", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandTime", SqlDbType.DateTime, 0, ParameterDirection.Input, 0, 0, "CommandTime", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommissNr", SqlDbType.VarChar, 0, ParameterDirection.Input, 0, 0, "CommissNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ElementNr", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "ElementNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ElmFormType", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "ElmFormType", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ProdStart", SqlDbType.DateTime, 0, ParameterDirection.Input, 0, 0, "ProdStart", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ProdEnd", SqlDbType.DateTime, 0, ParameterDirection.Input, 0, 0, "ProdEnd", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SubDirId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "SubDirId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CADDataFormat", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "CADDataFormat", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CADIFVersion", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "CADIFVersion", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@InsertMode", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "InsertMode", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CADUniqueId", SqlDbType.VarChar, 0, ParameterDirection.Input, 0, 0, "CADUniqueId", DataRowVersion.Current, false, null, "", "", ""));
				return dataAdapter;
			}
		}

		/// <summary>
		/// Insert adapter for the 160 layout; its parameter source columns must match the columns
		/// of the 160 SELECT.
		/// </summary>
		SqlDataAdapter InsertCommunicationDataAdapter_160
		{
			get 
			{
				SqlDataAdapter	dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(this.Database);
				dataAdapter.InsertCommand.CommandType = CommandType.Text;
				dataAdapter.InsertCommand.CommandText = "INSERT INTO [Communication] " +
                                    "([CommunicationId], [SenderId], [ReceiverId], [InterfaceVersion], [CommandId], [CommandState], [CommandTime], [DefinitionScope], [CommissNr], [ElementNr], [SlabNr], [StackNr], [State], [CADUniqueId]) " +
                                    "VALUES (@CommunicationId, @SenderId, @ReceiverId, @InterfaceVersion, @CommandId, @CommandState, @CommandTime, @DefinitionScope, @CommissNr, @ElementNr, @SlabNr, @StackNr, @State, @CADUniqueId)";
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommunicationId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "CommunicationId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SenderId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "SenderId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReceiverId", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "ReceiverId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@InterfaceVersion", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "InterfaceVersion", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandId", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "CommandId", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandState", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "CommandState", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandTime", SqlDbType.DateTime, 0, ParameterDirection.Input, 0, 0, "CommandTime", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DefinitionScope", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "DefinitionScope", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommissNr", SqlDbType.VarChar, 0, ParameterDirection.Input, 0, 0, "CommissNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ElementNr", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "ElementNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SlabNr", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "SlabNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@StackNr", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "StackNr", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@State", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "State", DataRowVersion.Current, false, null, "", "", ""));
				dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CADUniqueId", SqlDbType.VarChar, 0, ParameterDirection.Input, 0, 0, "CADUniqueId", DataRowVersion.Current, false, null, "", "", ""));
				return dataAdapter;
			}
		}

		/// <summary>
		/// Returns the number of rows inserted, 0 when nothing is queued, and -1 when the write
		/// failed.
		/// </summary>
		public int UpdateAll()
		{
			// Throws ArgumentNullException named "dataSet" even when it is Database that is null.
			if (this.Database == null || this.DataSet == null) { throw new ArgumentNullException("dataSet"); }
			if (this.DataSet.HasChanges() == false) { return 0; }
			// Update works on this copy of the changed rows; the original rows are then accepted
			// or rejected as a group.
			DataSet changedDS = this.DataSet.GetChanges();
			int count = 0;
			if (changedDS != null)
			{
				try
				{
					this.Database.Connect();
					this.Database.BeginTransaction();
					// Update here can only insert rows; rows in the Modified or Deleted state
					// would need commands this adapter lacks.
					count = count + this.InsertCommunicationDataAdapter.Update(changedDS.Tables[0]);
					this.Database.Commit();
					this.Database.Disconnect();
					// Accepting only after the commit stops the same rows from being sent again by
					// a later UpdateAll.
					this.DataSet.AcceptChanges();
				}
				catch (Exception exc)
				{
					this.Database.Abort();
					this.Database.Disconnect();
					// RejectChanges removes the Added rows, so queued rows are dropped rather than
					// retried. lastCommunicationID is not rolled back, so the ids they used are
					// not reused.
					this.DataSet.RejectChanges();
					CDbTools.DelegateException(exc, "CommunicationDataSet.UpdateAll(): Update Database failed");
					count = -1;
				}
			}
			return count;
		}

		/// <summary>
		/// Example: "Job 12/3: A.B" loses "/", "." and ":" to become "Job 123 AB". Truncation to 20
		/// characters happens before Trim, so the result can be shorter than 20. A null projectName
		/// throws NullReferenceException.
		/// </summary>
		public static string CommissNrFromProjectName(string projectName)
		{
			string CommisNr = projectName;
			CommisNr = CommisNr.Replace("\\", "");
			CommisNr = CommisNr.Replace("/", "");
			CommisNr = CommisNr.Replace("?", "");
			CommisNr = CommisNr.Replace("*", "");
			CommisNr = CommisNr.Replace(".", "");
			CommisNr = CommisNr.Replace(":", "");
			CommisNr = CommisNr.Replace("'", "");
			CommisNr = CommisNr.Replace("\"", "");
			if (CommisNr.Length > 20) { CommisNr = CommisNr.Substring(0, 20); }
			return CommisNr.Trim();
		}
	}
}
