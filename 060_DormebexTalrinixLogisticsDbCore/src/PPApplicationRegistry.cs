/*
 * Looks up and registers applications. An application is a tabObject row with ObjectName
 * 'Application' plus a tabAttribGeneral row holding its name and description, both under one
 * ObjectID. Lookups filter a CApplicationSet by appending a WHERE clause to its command text, and
 * any exception during a lookup is reported as not found.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class PPApplicationRegistry
	{
        /// <summary>
        /// Private, so this static-only class cannot be instantiated.
        /// </summary>
        private PPApplicationRegistry()
        {
        }

        static public bool ApplicationExists(CDatabase db, Guid appID)
        {
            try
            {
                CApplicationSet set = new CApplicationSet(db);
                set.CommandText = set.CommandText + " WHERE ObjectID='" + appID.ToString() + "'";
                set.Populate();
                // True only for exactly one row; zero rows, several rows or an exception give
                // false.
                if(set.Count==1)
                {
                    return true;
                }
            }
            catch(Exception e)
            {
                e.ToString();
            }
            return false;
        }

        static public Guid ApplicationExists(CDatabase db, string AppName)
        {
            try
            {
                CApplicationSet set = new CApplicationSet(db);
                // A null name becomes empty, single quotes are doubled for the literal, and the N
                // prefix keeps Unicode. With several matches the first row's ID wins; with none,
                // Guid.Empty is returned.
                set.CommandText = set.CommandText + " WHERE Name=N'" + (AppName ?? string.Empty).Replace("'", "''") + "'";
                set.Populate();
                if (set.Count >= 1)
                {
                    return set[0].ObjectID;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return System.Guid.Empty;
        }

        static public bool RegisterApplication(CDatabase db, string AppName, string Description, Guid appID)
        {
            // Both inserts run in one transaction, which commits only when each insert affects one
            // row. Otherwise the method calls Abort and returns false, and any exception calls
            // Abort and is rethrown.
            db.BeginTransaction();
            try
            {

            // The adapter serves only as a holder for InsertCommand and is never used to fill or
            // update data.
            SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

            da.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(db);
            da.InsertCommand.CommandType = CommandType.Text;
            da.InsertCommand.CommandText =
                "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
                "VALUES (@ObjectID, @ObjectName)";

            SqlParameter paramObjectID = new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier);
            paramObjectID.Value = appID;

            SqlParameter paramObjectName = new SqlParameter("@ObjectName", SqlDbType.NVarChar);
            paramObjectName.Value = "Application";

            da.InsertCommand.Parameters.Add(paramObjectID);
            da.InsertCommand.Parameters.Add(paramObjectName);

            // If this insert does not affect exactly one row the transaction is aborted and the
            // method returns false.
            int i = da.InsertCommand.ExecuteNonQuery();

            if (i == 1)
            {
                // The command and its parameters are reused, so @ObjectID from the first insert
                // links the tabAttribGeneral row to the new object. @ObjectName stays attached but
                // is not referenced.
                da.InsertCommand.CommandText =
                    "INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description]) " +
                    "VALUES (@AttrID, @ObjectID, @Name, @Desc)";

                SqlParameter paramAttribGeneralID = new SqlParameter("@AttrID", SqlDbType.UniqueIdentifier);
                // Each registration gets a newly generated AttribGeneralID.
                paramAttribGeneralID.Value = Guid.NewGuid();

                SqlParameter paramName = new SqlParameter("@Name", SqlDbType.NVarChar);
                paramName.Value = AppName;

                SqlParameter paramDesc = new SqlParameter("@Desc", SqlDbType.NVarChar);
                paramDesc.Value = Description;

                da.InsertCommand.Parameters.Add(paramAttribGeneralID);
                da.InsertCommand.Parameters.Add(paramName);
                da.InsertCommand.Parameters.Add(paramDesc);

                i = da.InsertCommand.ExecuteNonQuery();
                if (i == 1)
                {
                    db.Commit();
                    return true;
                }
            }
            db.Abort();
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
