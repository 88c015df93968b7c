/*
 * Static helpers that look up users through CUserSet and register a new object row with its
 * attribute row in one transaction. The lookups turn any error into a not-found result, while
 * RegisterUser aborts and rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class PPUserRegistry
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated, and all its members are
		/// static.
		/// </summary>
		private PPUserRegistry()
		{
			//  private constructor.
		}

		/// <summary>
		/// True only when exactly one user row matches the ID. No match, several matches or any
		/// exception all give false.
		/// </summary>
		public static bool UserExists(CDatabase db, Guid UserID)
		{
			try
			{
				CUserSet Users = new CUserSet(db);
                Users.CommandText = Users.CommandText + " WHERE ObjectID='" + UserID.ToString() + "'";
                Users.Populate();
				if (Users.Count == 1)
					return true;
			}
			catch ( Exception )
			{}

			return false;
		}
        public static Guid UserExists(CDatabase db, String UserName)
        {
            try
            {
                CUserSet Users = new CUserSet(db);
                // The name is quoted for SQL by doubling single quotes, and null is treated as
                // empty. When several users share the name, the first row's ObjectID is returned;
                // errors and no match both return Guid.Empty.
                Users.CommandText = Users.CommandText + " WHERE Name=N'" + (UserName ?? string.Empty).Replace("'", "''") + "'";
                Users.Populate();
                if (Users.Count >= 1)
                    return Users[0].ObjectID;
            }
            catch (Exception)
            { }

            return Guid.Empty;
        }


        public static bool RegisterUser(CDatabase db, string AppName, string Description, Guid appID)
		{
			// The transaction starts before the try, so an exception from BeginTransaction itself
			// propagates without an Abort.
			db.BeginTransaction();
			try
			{
														//---Register User Object
			SqlDataAdapter Adapter;
			Adapter = (SqlDataAdapter) CDbConnection.NewSqlDataAdapter();
			Adapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand( db);
			Adapter.InsertCommand.CommandType = CommandType.Text;
			Adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
													"VALUES (@ObjectID, @ObjectName)";
			//------------------- NEW PARAMETERS ----------------------------------
			SqlParameter IDParam = new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier);
			IDParam.Value = appID;
			SqlParameter ObjectNameParam = new SqlParameter("@ObjectName", SqlDbType.NVarChar);
			// The new object row is stored with ObjectName User, so queries filtered on ObjectName
			// Application do not pick it up.
			ObjectNameParam.Value = "User";
			//---------------------------------------------------------------------
			Adapter.InsertCommand.Parameters.Add(IDParam);
			Adapter.InsertCommand.Parameters.Add(ObjectNameParam);
			int updatedRows = Adapter.InsertCommand.ExecuteNonQuery();
			
			if (updatedRows == 1)
			{
														//---Update Name and Description
				Adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description]) " +
														"VALUES (@AttrID, @ObjectID, @Name, @Desc)";
				//------------------- NEW PARAMETERS ----------------------------------
				SqlParameter AttrIDParam = new SqlParameter("@AttrID", SqlDbType.UniqueIdentifier);
				AttrIDParam.Value = Guid.NewGuid();
				SqlParameter NameParam = new SqlParameter("@Name", SqlDbType.NVarChar);
				NameParam.Value = AppName;
				SqlParameter DescriptionParam = new SqlParameter("@Desc", SqlDbType.NVarChar);
				DescriptionParam.Value = Description;

				// The @ObjectID parameter from the first insert stays in the collection, so the
				// attribute row is tied to the same appID. AppName is written to the Name column.
				Adapter.InsertCommand.Parameters.Add(AttrIDParam);
				Adapter.InsertCommand.Parameters.Add(NameParam);
				Adapter.InsertCommand.Parameters.Add(DescriptionParam);
				updatedRows = Adapter.InsertCommand.ExecuteNonQuery();

				if (updatedRows == 1)
				{
					// Commits only when both inserts report exactly one affected row.
					db.Commit();
					return true;
				}
				else
					db.Abort();
			}
			else
				db.Abort();

			// If the first insert affects no row, the transaction is aborted and false is returned;
			// an exception aborts it and is rethrown.
			return false;
			}
			catch
			{
				db.Abort();
				throw;
			}
		}

	}
}
