/*
 * Loads the stored look-back settings for every element type into a four-table in-memory DataSet,
 * lets callers create, delete, read and edit those settings offline, and writes pending changes
 * back in one transaction. The constructor fills the DataSet with a single batch of four SELECTs,
 * each restricted to objects named DateLookBack. A configuration is one tabObject row plus one
 * general row, one element-type row and seven look-back rows, all sharing its ObjectID. Callers
 * resolve an element type to its ObjectID with GetObjectID, then read or write values through
 * GetRow, which caches the look-back rows of the last object requested. Nothing reaches the
 * database until UpdateConfigurations is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
	/// <summary>
	/// Every method after the constructor works on the DataSet inherited from CDbSet, which is
	/// populated only if a Session existed at construction time.
	/// </summary>
	public class DateLookBackMediator : CDbSet
	{
		#region Private Variables
		
		/// <summary>
		/// Element types of the non-deleted tabAttribElement rows, built lazily by IsDefined; null
		/// forces a rebuild, which CreateNew and Delete rely on after changing that table.
		/// </summary>
		private List<Guid> currentElementTypes;

		/// <summary>
		/// Object whose look-back rows currently sit in rowsLastObjectID; Guid.Empty makes the next
		/// GetRow call for any real object rebuild the slots.
		/// </summary>
		private Guid lastObjectID = Guid.Empty;
		/// <summary>
		/// Seven slots filled by GetRow: 0 holds the Delivery row, 1 to 3 the Production rows for
		/// priorities First to Third, and 4 to 6 the Design rows for the same priorities.
		/// </summary>
		private DataRow[] rowsLastObjectID = new DataRow[7];

		#endregion//Private Variables

		/// <summary>
		/// Loading happens here rather than through Populate, so a new instance already holds all
		/// stored configurations, or empty or missing tables if the load failed.
		/// </summary>
		public DateLookBackMediator(CDatabase database) : base(database)
		{
			FillData();
		}

		#region Base

		/// <summary>
		/// Blocks the base loading path; FillData, called from the constructor, is the only loader.
		/// </summary>
		internal override void Populate()
		{
			throw new NotSupportedException();
		}

		private void FillData()
		{
			// Without a Session nothing is read and the DataSet keeps no tables, so later lookups
			// of tables by name find none.
			if (Session != null)
			{
				// Clearing first keeps a reload from mixing old and new tables.
				if (DataSet.Tables.Count > 0)
					DataSet.Tables.Clear();

				try
				{
					Database.Connect();
					sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
					sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
					// The batch returns four result sets named Table, Table1, Table2 and Table3 in
					// the order CreateSelectCommand joins the SELECTs, so these mappings give each
					// set its table name; reordering either side swaps the tables.
					sqlDataAdapter.TableMappings.Add("Table", "tabObject");
					sqlDataAdapter.TableMappings.Add("Table1", "tabAttribGeneral");
					sqlDataAdapter.TableMappings.Add("Table2", "tabAttribElement");
					sqlDataAdapter.TableMappings.Add("Table3", "tabAttribLookBack");
					TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
					sqlDataAdapter.Fill(DataSet);
				}
				catch (Exception ex)
				{
					// Load errors are passed to CDbTools.DelegateException instead of being
					// rethrown here, so the constructor may finish with partly filled or missing
					// tables.
					CDbTools.DelegateException(ex, "DateLookBackMediator.FillData() method failed");
				}
				finally
				{
					// Disconnect errors are swallowed so they cannot mask the outcome of the load.
					try { Database.Disconnect(); }
					catch (Exception) { }
				}
			}
		}


		/// <summary>
		/// Joins the four SELECTs with spaces into one batch, so all tables are read in a single
		/// round trip; the order must stay Object, General, Element, LookBack to match the table
		/// mappings in FillData.
		/// </summary>
		private string CreateSelectCommand()
		{
			return SelectCommand_Object() + " " +
				SelectCommand_AttribGeneral() + " " +
				SelectCommand_AttribElement() + " " +
				SelectCommand_AttribLookBack();
		}

		private string SelectCommand_Object()
		{
			// Reads each tabObject row named DateLookBack; the three joins below use the same
			// filter, so only attribute rows of those objects are loaded.
			return "SELECT * " +
				"FROM dbo.tabObject " +
				"WHERE ObjectName = '" + "DateLookBack" + "'";
		}

		private string SelectCommand_AttribGeneral()
		{
			return "SELECT dbo.tabAttribGeneral.* " +
				"FROM dbo.tabObject INNER JOIN " +
				"dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
				"WHERE ObjectName = '" + "DateLookBack" + "'";
		}

		private string SelectCommand_AttribElement()
		{
			return "SELECT dbo.tabAttribElement.* " +
				"FROM dbo.tabObject INNER JOIN " +
				"dbo.tabAttribElement ON dbo.tabObject.ObjectID = dbo.tabAttribElement.ObjectID " +
				"WHERE ObjectName = '" + "DateLookBack" + "'";
		}

		private string SelectCommand_AttribLookBack()
		{
			return "SELECT dbo.tabAttribLookBack.* " +
				"FROM dbo.tabObject INNER JOIN " +
				"dbo.tabAttribLookBack ON dbo.tabObject.ObjectID = dbo.tabAttribLookBack.ObjectID " +
				"WHERE ObjectName = '" + "DateLookBack" + "'";
		}

		#endregion//Base


		#region Basic mediating Methods

		/// <summary>
		/// Answers from the cached list; Rows.Count also counts rows marked Deleted while the list
		/// leaves them out, so while deletions are pending the counts differ and the list is
		/// rebuilt on every call.
		/// </summary>
		public bool IsDefined(Guid elementTypeID)
		{
			if (currentElementTypes == null || currentElementTypes.Count != DataSet.Tables["tabAttribElement"].Rows.Count)
				currentElementTypes = DataSet.Tables["tabAttribElement"].Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted).Select(row => row.Field<Guid>("ElementTyp")).ToList();
			return currentElementTypes.Contains(elementTypeID);
		}

		/// <summary>
		/// Adds a complete configuration in memory under a fresh ObjectID, with no check that the
		/// element type is unused; a second call for the same type leaves two tabAttribElement
		/// rows, after which GetObjectID throws, so callers can test with IsDefined first.
		/// </summary>
		public void CreateNew(Guid elementTypeID)
		{
			Guid objectID = Guid.NewGuid();
			
			// Values are given by position, so tabObject must keep ObjectID and ObjectName as its
			// first two columns in the order the SELECT returns them.
			DataSet.Tables["tabObject"].Rows.Add(objectID, "DateLookBack");

			DataRow row = DataSet.Tables["tabAttribGeneral"].NewRow();
			row["AttribGeneralID" ] = Guid.NewGuid();
			row["ObjectID"] = objectID;
			// Takes the current user and application from the Session, which must be non-null
			// here.
			row["UserID"] = Session.CurrentUser.ObjectID;
			row["AppID"] = Session.CurrentAppID;
			DataSet.Tables["tabAttribGeneral"].Rows.Add(row);

			row = DataSet.Tables["tabAttribElement"].NewRow();
			row["AttribElementID"] = Guid.NewGuid();
			row["ObjectID"] = objectID;
			row["ElementTyp"] = elementTypeID;
			DataSet.Tables["tabAttribElement"].Rows.Add(row);
			// Drops the element-type cache so the next IsDefined sees the new type.
			currentElementTypes = null;

			// Seven look-back rows follow, one per slot of rowsLastObjectID, with values by
			// position: ID, ObjectID, category, priority, LookBack_From, LookBack_Value and a last
			// column left null. The Delivery row has no priority, matching GetRow, which ignores
			// priority for that category.
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Delivery, DBNull.Value, 1, DBNull.Value, DBNull.Value);

			// Production rows for priorities First, Second and Third; GetRow rejects a second row
			// in any slot, so each category and priority pair may appear only once per object.
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Production, (int)DateLookBackPriority.First, 3, 0, DBNull.Value);
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Production, (int)DateLookBackPriority.Second, 1, 0, DBNull.Value);
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Production, (int)DateLookBackPriority.Third, 8, -9, DBNull.Value);

			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Design, (int)DateLookBackPriority.First, 6, -14, DBNull.Value);
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Design, (int)DateLookBackPriority.Second, 5, -18, DBNull.Value);
			DataSet.Tables["tabAttribLookBack"].Rows.Add(Guid.NewGuid(), objectID, (int)DateLookBackCategory.Design, (int)DateLookBackPriority.Third, 8, -25, DBNull.Value);
		}

		
		/// <summary>
		/// Each access builds a new adapter holding only an InsertCommand, used by
		/// UpdateConfigurations to write added tabObject rows; its parameters read the Current
		/// version of the mapped columns.
		/// </summary>
		private SqlDataAdapter InsertObjectDataAdapter
		{
			get
			{
				SqlDataAdapter adapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				adapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.InsertCommand.CommandType = CommandType.Text;
				adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
					"VALUES (@ObjectID, @ObjectName)";
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "ObjectName", DataRowVersion.Current, false, null, "", "", ""));
				return adapter;
			}
		}

		/// <summary>
		/// Builds a new adapter holding only a DeleteCommand; both key values come from the
		/// Original row version, because a deleted row has no Current values.
		/// </summary>
		private SqlDataAdapter DeleteObjectDataAdapter
		{
			get
			{
				SqlDataAdapter adapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				adapter.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.DeleteCommand.CommandType = CommandType.Text;
				adapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + "tabObject" + "] " +
					"WHERE ([ObjectName] = @Original_ObjectName) AND ([ObjectID] = @Original_ObjectID)";
				adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "ObjectName", DataRowVersion.Original, false, null, "", "", ""));
				adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Original, false, null, "", "", ""));
				return adapter;
			}
		}

		/// <summary>
		/// Insert and update commands for tabAttribGeneral; the update finds the stored row by the
		/// Original AttribGeneralID, so a changed ID in memory still targets the row that was
		/// loaded.
		/// </summary>
		private SqlDataAdapter UpdateAttribGeneralDataAdapter
		{
			get
			{
				SqlDataAdapter adapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				adapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.InsertCommand.CommandType = CommandType.Text;
				adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description], [UserRoleID], [UserID], [AppID]) " +
					"VALUES (@AttribGeneralID, @ObjectID, @Name, @Description, @UserRoleID, @UserID, @AppID)";
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@UserRoleID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserRoleID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));

				adapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.UpdateCommand.CommandType = CommandType.Text;
				adapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribGeneral" + "] " +
					"SET [ObjectID] = @ObjectID, [Name] = @Name, [Description] = @Description, [UserRoleID] = @UserRoleID, [UserID] = @UserID, [AppID] = @AppID " +
					"WHERE ([AttribGeneralID] = @Original_AttribGeneralID)";
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserRoleID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserRoleID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Original, false, null, "", "", ""));
				return adapter;
			}
		}

		/// <summary>
		/// Same pattern as the general adapter, for tabAttribElement keyed by the Original
		/// AttribElementID.
		/// </summary>
		private SqlDataAdapter UpdateAttribElementDataAdapter
		{
			get
			{
				SqlDataAdapter adapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				adapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.InsertCommand.CommandType = CommandType.Text;
				adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribElement" + "] ( [AttribElementID], [ObjectID], [ElementTyp]) " +
					"VALUES (@AttribElementID, @ObjectID, @ElementTyp)";
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribElementID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribElementID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ElementTyp", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ElementTyp", DataRowVersion.Current, false, null, "", "", ""));

				adapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.UpdateCommand.CommandType = CommandType.Text;
				adapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribElement" + "] " +
					"SET [ObjectID] = @ObjectID, [ElementTyp] = @ElementTyp " +
					"WHERE ([AttribElementID] = @Original_AttribElementID)";
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ElementTyp", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ElementTyp", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribElementID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribElementID", DataRowVersion.Original, false, null, "", "", ""));
				return adapter;
			}
		}

		/// <summary>
		/// Insert and update for tabAttribLookBack; category and LookBack_From go as SmallInt and
		/// Priority and LookBack_Value as Int, matching the short and int values written by
		/// CreateNew and the setters.
		/// </summary>
		private SqlDataAdapter UpdateAttribLookBackDataAdapter
		{
			get
			{
				SqlDataAdapter adapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
				adapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.InsertCommand.CommandType = CommandType.Text;
				adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribLookBack" + "] ([AttribLookBackID], [ObjectID], [LookBack_Category], [Priority], [LookBack_From], [LookBack_Value]) " +
					"VALUES (@AttribLookBackID, @ObjectID, @LookBack_Category, @Priority, @LookBack_From, @LookBack_Value)";
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribLookBackID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribLookBackID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@LookBack_Category", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "LookBack_Category", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "Priority", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@LookBack_From", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "LookBack_From", DataRowVersion.Current, false, null, "", "", ""));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@LookBack_Value", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "LookBack_Value", DataRowVersion.Current, false, null, "", "", ""));

				adapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
				adapter.UpdateCommand.CommandType = CommandType.Text;
				adapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribLookBack" + "] " +
					"SET [ObjectID] = @ObjectID, [LookBack_Category] = @LookBack_Category, [Priority] = @Priority, [LookBack_From] = @LookBack_From, [LookBack_Value] = @LookBack_Value " +
					"WHERE ([AttribLookBackID] = @Original_AttribLookBackID)";
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LookBack_Category", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "LookBack_Category", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "Priority", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LookBack_From", SqlDbType.SmallInt, 0, ParameterDirection.Input, 0, 0, "LookBack_From", DataRowVersion.Current, false, null, "", "", ""));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LookBack_Value", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "LookBack_Value", DataRowVersion.Current, false, null, "", "", ""));

				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribLookBackID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribLookBackID", DataRowVersion.Original, false, null, "", "", ""));

				return adapter;
			}
		}

		/// <summary>
		/// Updates all tables of the date look back configurations.
		/// </summary>
		/// <returns>Count changed elements.</returns>
		public int UpdateConfigurations()
		{
			if (Database == null || DataSet == null)
				throw new ArgumentNullException("dataSet");

			// With no pending changes the method returns 0 without connecting.
			if (! DataSet.HasChanges())
				return 0;

			// Deletions and additions or modifications are split into two change sets so they are
			// written in separate passes; either set is null when it has no rows.
			DataSet deletedSet = DataSet.GetChanges(DataRowState.Deleted);
			DataSet updatedSet = DataSet.GetChanges(DataRowState.Added | DataRowState.Modified);
			int rowsAffected = 0;
			if (deletedSet != null || updatedSet != null)
			{
				try
				{
					Database.Connect();
					// One transaction covers every pass, so a failure in any table rolls back the
					// whole save.
					Database.BeginTransaction();

					if (deletedSet != null)
					{
						// Deletions are written first, and only through the tabObject table of the
						// deleted set.
						rowsAffected += this.DeleteObjectDataAdapter.Update(deletedSet.Tables["tabObject"]);
					}

					if (updatedSet != null)
					{
						// tabObject rows go before the attribute rows that carry their ObjectID;
						// the counts are summed into the return value, for example 10 for one new
						// configuration: 1 object, 1 general, 1 element and 7 look-back rows.
						rowsAffected += this.InsertObjectDataAdapter.Update(updatedSet.Tables["tabObject"]);
						rowsAffected += this.UpdateAttribGeneralDataAdapter.Update(updatedSet.Tables["tabAttribGeneral"]);
						rowsAffected += this.UpdateAttribElementDataAdapter.Update(updatedSet.Tables["tabAttribElement"]);
						rowsAffected += this.UpdateAttribLookBackDataAdapter.Update(updatedSet.Tables["tabAttribLookBack"]);
					}

					Database.Commit();
					Database.Disconnect();
					// After commit the in-memory rows are marked unchanged and deleted rows leave
					// the tables, so the next call finds no changes.
					DataSet.AcceptChanges();
				}
				catch (Exception ex)
				{
					Database.Abort();
					Database.Disconnect();
					// On failure every pending edit in memory is discarded, not only the ones that
					// failed, and -1 tells the caller the save did not happen.
					DataSet.RejectChanges();
					CDbTools.DelegateException(ex, "UserSettingsDataSet.UpdateAll(): Update Database failed");
					rowsAffected = -1;
				}
			}
			return rowsAffected;
		}


		/// <summary>
		/// Marks the rows of the configuration in all four tables as deleted in memory; GetObjectID
		/// throws first if the element type has no configuration. The deletion reaches the database
		/// on the next UpdateConfigurations.
		/// </summary>
		public void Delete(Guid elementTypeID)
		{
			Guid objectID = GetObjectID(elementTypeID);
			foreach (string tableName in new string[]{ "tabObject", "tabAttribGeneral", "tabAttribElement", "tabAttribLookBack" })
			{
				foreach (DataRow row in DataSet.Tables[tableName].Select("(ObjectID='" + objectID.ToString() + "')"))
					row.Delete();
			}
			// Forces IsDefined to rebuild its list without the removed type.
			currentElementTypes = null;
		}


		/// <summary>
		/// Maps an element type to its ObjectID, requiring exactly one matching tabAttribElement
		/// row: none means no configuration, more than one means the data is inconsistent.
		/// </summary>
		public Guid GetObjectID(Guid elementTypeID)
		{
			// DataTable.Select skips rows marked Deleted, so a configuration deleted in memory
			// counts as missing here.
			DataRow[] rows = DataSet.Tables["tabAttribElement"].Select("(ElementTyp='" + elementTypeID.ToString() + "')");
			switch (rows.Length)
			{
				case 0:
					throw new InvalidOperationException("Configuration isn't existing yet!");
				
				case 1:
					// Clearing lastObjectID makes GetRow re-read its slots from the table on the
					// next call, after rows may have been added or deleted.
					lastObjectID = Guid.Empty;
					return CDbTools.GetSafeGuid(rows[0]["ObjectID"]);
				
				default:
					throw new InvalidOperationException("Corrupted!");
			}

		}

		/// <summary>
		/// Reads LookBack_From of one slot and casts the short to DateLookBackOption; a slot with
		/// no row throws ArgumentException.
		/// </summary>
		public DateLookBackOption GetDateOption(Guid objectID, DateLookBackCategory category, DateLookBackPriority priority)
		{
			DataRow row = GetRow(objectID, category, priority);
			if (row == null)
				throw new ArgumentException();
			return (DateLookBackOption)CDbTools.GetSafeShort(row["LookBack_From"]);
		}

		/// <summary>
		/// Writing the field marks the row Modified, so UpdateConfigurations sends it through the
		/// look-back update command.
		/// </summary>
		public void SetDateOption(Guid objectID, DateLookBackCategory category, DateLookBackPriority priority, DateLookBackOption value)
		{
			DataRow row = GetRow(objectID, category, priority);
			if (row == null)
				throw new ArgumentException();
			row["LookBack_From"] = (short)value;
		}

		/// <summary>
		/// Same lookup as GetDateOption, returning LookBack_Value as an int.
		/// </summary>
		public int GetDateValue(Guid objectID, DateLookBackCategory category, DateLookBackPriority priority)
		{
			DataRow row = GetRow(objectID, category, priority);
			if (row == null)
				throw new ArgumentException();
			return CDbTools.GetSafeInt(row["LookBack_Value"]);
		}

		public void SetDateValue(Guid objectID, DateLookBackCategory category, DateLookBackPriority priority, int value)
		{
			DataRow row = GetRow(objectID, category, priority);
			if (row == null)
				throw new ArgumentException();
			row["LookBack_Value"] = value;
		}

		/// <summary>
		/// Returns the look-back row for one object, category and priority, rebuilding the
		/// seven-slot cache whenever a different object is requested; for example, GetRow(id,
		/// Design, Second) after a rebuild returns slot 5.
		/// </summary>
		private DataRow GetRow(Guid objectID, DateLookBackCategory category, DateLookBackPriority priority)
		{
			if (lastObjectID != objectID)
			{
				// Slots are emptied before refilling so rows of the previous object never answer
				// for this one.
				for (int i = 0; i < rowsLastObjectID.Length; i++)
					rowsLastObjectID[i] = null;

				foreach (DataRow row in DataSet.Tables["tabAttribLookBack"].Select("(ObjectID='" + objectID.ToString() + "')"))
				{
					DateLookBackCategory rowCategory = (DateLookBackCategory)CDbTools.GetSafeShort(row["LookBack_Category"]);
					switch (rowCategory)
					{
						case DateLookBackCategory.Delivery:
							// Priority is not read for Delivery, so only one Delivery row per
							// object is allowed whatever its priority.
							if (rowsLastObjectID[0] != null)
								throw new InvalidOperationException("Corrupted!");
							rowsLastObjectID[0] = row;
							break;
						
						case DateLookBackCategory.Production:
							DateLookBackPriority rowPriority = (DateLookBackPriority)CDbTools.GetSafeShort(row["Priority"]);
							switch (rowPriority)
							{
								case DateLookBackPriority.First:
									if (rowsLastObjectID[1] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[1] = row;
									break;

								case DateLookBackPriority.Second:
									if (rowsLastObjectID[2] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[2] = row;
									break;

								case DateLookBackPriority.Third:
									if (rowsLastObjectID[3] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[3] = row;
									break;

								// A priority outside First to Third, a duplicate slot or an
								// unknown category means the stored rows are inconsistent and
								// aborts the rebuild with an exception.
								default:
									throw new InvalidOperationException("Corrupted!");
							}
							break;

						case DateLookBackCategory.Design:
							DateLookBackPriority rowPriority2 = (DateLookBackPriority)CDbTools.GetSafeShort(row["Priority"]);
							switch (rowPriority2)
							{
								case DateLookBackPriority.First:
									if (rowsLastObjectID[4] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[4] = row;
									break;

								case DateLookBackPriority.Second:
									if (rowsLastObjectID[5] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[5] = row;
									break;

								case DateLookBackPriority.Third:
									if (rowsLastObjectID[6] != null)
										throw new InvalidOperationException("Corrupted!");
									rowsLastObjectID[6] = row;
									break;

								default:
									throw new InvalidOperationException("Corrupted!");
							}
							break;

						default:
							throw new InvalidOperationException("Corrupted!");
					}
				}
				// Set only after every row was placed, so a rebuild that threw is tried again on
				// the next call for this object.
				lastObjectID = objectID;
			}


			// Delivery ignores the priority argument; Production and Design with a priority
			// outside First to Third fall through to null, as does an empty slot, and the public
			// getters and setters turn null into ArgumentException.
			switch (category)
			{
				case DateLookBackCategory.Delivery:
					return rowsLastObjectID[0];
				
				case DateLookBackCategory.Production:
					switch (priority)
					{
						case DateLookBackPriority.First:
							return rowsLastObjectID[1];
						
						case DateLookBackPriority.Second:
							return rowsLastObjectID[2];
						
						case DateLookBackPriority.Third:
							return rowsLastObjectID[3];
					}
					break;

				case DateLookBackCategory.Design:
					switch (priority)
					{
						case DateLookBackPriority.First:
							return rowsLastObjectID[4];

						case DateLookBackPriority.Second:
							return rowsLastObjectID[5];

						case DateLookBackPriority.Third:
							return rowsLastObjectID[6];
					}
					break;
			}
			return null;
		}
		#endregion//Basic mediating Methods
	}
}
