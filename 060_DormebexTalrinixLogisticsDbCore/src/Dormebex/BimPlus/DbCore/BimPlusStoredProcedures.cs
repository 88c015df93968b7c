/*
 * Runs SQL Server commands that pass sets of object IDs as table-valued parameters. Other commands
 * create, test for, drop and annotate views in the dbo schema. Each method starts, commits and
 * aborts a transaction only when database.Transaction was null on entry, so a call inside a
 * caller's transaction joins it and leaves commit or rollback to that caller. Failures are caught,
 * handed to CDbTools.DelegateException and turned into null or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.BimPlus.DbCore
{
  /// <summary>
  /// BimPlus StoredProcedures
  /// </summary>
  public static class BimPlusStoredProcedures
  {
    /// <summary>
    /// Universal StoredProcedure to get all ChildObjectIDs for an ObjectID
    /// </summary>
    /// <param name="database">database-context</param>
    /// <param name="objectIDs">ObjectIDs to get the ChildIDs from</param>
    /// <returns>ChildObjectIDs as DataTable</returns>
    public static DataTable GetAllChildObjectsIDs(CDatabase database, IEnumerable<Guid> objectIDs)
    {
      // Records whether a transaction was already open; only a method that opened the transaction
      // may commit or abort it, so a nested call does not end the caller's transaction early.
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        // Gets an empty table shaped like the user-defined table type, so the rows added below
        // match the column layout that the procedure's parameter expects.
        CDatabase.BaseDataSetForTempSet baseSet = database.GetEmptyDataTablefromUDT("dbo.GetEmptyTempLORFlagUDT");
        DataTable structureTable = baseSet.DataSet.Tables[0];

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetProjectTopologyRelationTable";

        foreach (Guid objectID in objectIDs)
        {
          // Adds one row per ID, with values in the UDT's column order: the ID, a null and three
          // zeros. An empty sequence sends an empty table.
          structureTable.Rows.Add(objectID, null, 0, 0, 0);
        }

        command.Parameters.Add(CDbConnection.NewSqlParameter("@TopologyItems", SqlDbType.Structured, structureTable));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@schema", SqlDbType.NVarChar, "dbo"));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@getObjects", SqlDbType.Int, 2));

        DataSet dataSet = new DataSet();
        IDataAdapter adapter = new SqlDataAdapter(command);
        adapter.Fill(dataSet);

        if (transactionStartedInThisFunction) database.Commit();

        // Only the first result set is returned; any further tables the adapter filled into the
        // DataSet are dropped.
        return dataSet.Tables[0];
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "GetAllChildObjectsIDs failed!");

        // null marks failure, so callers must check the table before using it.
        return null;
      }
    }


    /// <summary>
    /// Deletes picture rows of type 3 or 7 for the object IDs in the given table, and leaves other
    /// types in place. The table must match dbo.tempTORFlag and contain an ObjectID column for the
    /// join.
    /// </summary>
    public static bool DeleteTabAttribPicture(CDatabase database, DataTable objectIDs)
    {
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.Text;

        command.CommandText = "DELETE p FROM dbo.tabAttribPicture p " +
                              "INNER JOIN " +
                              "@tempTableForDelete t ON t.ObjectID = p.ObjectID " +
                              "WHERE p.Type = 3 OR p.Type = 7 ";

        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTableForDelete", SqlDbType.Structured, objectIDs));
        // For a table-valued parameter in a text command, SQL Server needs the table type name, so
        // TypeName must be set before execution.
        command.Parameters["@tempTableForDelete"].TypeName = "dbo.tempTORFlag";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (transactionStartedInThisFunction) database.Commit();

        // Returns true even when no row matched, because the affected row count is not checked.
        return true;
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "DeleteTabAttribPicture failed!");

        return false;
      }
    }


    /// <summary>
    /// Returns the pictures of an element
    /// </summary>
    /// <param name="database">database-context</param>
    /// <param name="objectIDs">ObjectIDs as DataTable</param>
    /// <returns></returns>
    public static DataTable GetElementPictures(CDatabase database, DataTable objectIDs)
    {
      // Returns one row per picture of each listed element. The inner joins drop IDs with no
      // tabAttribElement row or no picture, and an element with several pictures appears once per
      // picture.
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
        {
          if (transactionStartedInThisFunction) database.BeginTransaction();
          SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
          command.CommandText = "SELECT e.ObjectID, e.Matrix, e.ElementTyp, p.Picture, p.Type, p.Compress " +
                                "FROM tabAttribElement e " +
                                "INNER JOIN tabAttribPicture p ON e.ObjectID = p.ObjectID " +
                                "INNER JOIN @inputObjectID temp ON temp.ObjectID = e.ObjectID " +
                                "";

          command.Parameters.Add(CDbConnection.NewSqlParameter("@inputObjectID", SqlDbType.Structured, objectIDs));
          // Sets the table type name for the structured parameter, as in DeleteTabAttribPicture;
          // the passed table must match dbo.tempTORFlag.
          command.Parameters["@inputObjectID"].TypeName = "dbo.tempTORFlag";

          TIMStackFrame.WriteLine(command.CommandText);
          command.ExecuteNonQuery();

          DataSet dataSet = new DataSet();
          IDataAdapter adapter = new SqlDataAdapter(command);
          adapter.Fill(dataSet);

          if (transactionStartedInThisFunction) database.Commit();

          return dataSet.Tables[0];
        }
        catch (Exception exception)
        {
          if (transactionStartedInThisFunction) database.Abort();

          CDbTools.DelegateException(exception, "GetDivisionIDsForElements failed!");

          return null;
        }
    }


    /// <summary>
    /// Create a view in a seperate schema
    /// </summary>
    /// <param name="database">database</param>
    /// <param name="viewname">the view name</param>
    /// <param name="selecttext">the view as select statement</param>
    /// <returns>true for success</returns>
    public static bool CreateUserView(CDatabase database, string viewname, string selecttext)
    {
      // Creates dbo.<viewname> from the given SELECT text. The name is bracketed with each ']'
      // doubled, so "a]b" becomes [dbo].[a]]b]. selecttext is appended as given and must therefore
      // be a complete SELECT statement.
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.Text;

        command.CommandText = "CREATE VIEW [dbo].[" + (viewname ?? string.Empty).Replace("]", "]]") + "]" + " AS " + selecttext;

        command.ExecuteNonQuery();

        if (transactionStartedInThisFunction) database.Commit();

        return true;
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "User view creation failed!");

        return false;
      }
    }


    /// <summary>
    /// does a view with the given name and schema exist?
    /// </summary>
    /// <param name="database">database</param>
    /// <param name="viewname">the view name</param>
    /// <returns></returns>
    public static bool ExistUserView(CDatabase database, string viewname)
    {
      // Returns true only when OBJECT_ID resolves the name to a row in sys.views. A one-part name
      // is resolved against the caller's default schema.
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.Text;

        // The query returns the literal 1 or 0, which arrives as int, so the cast below holds. A
        // null name is sent as an empty string; OBJECT_ID finds nothing for it, which gives false.
        command.CommandText = "IF  EXISTS ( SELECT * FROM sys.views WHERE object_id = OBJECT_ID(@viewname)) select 1 else select 0";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@viewname", SqlDbType.NVarChar, (object)viewname ?? string.Empty));

        int returnvalue = (int)command.ExecuteScalar();

        if (transactionStartedInThisFunction) database.Commit();

        return returnvalue == 1;
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "Function ExistUserView() failed!");

        return false;
      }

    }


    /// <summary>
    /// delete a view with the given name and schema exist?
    /// </summary>
    /// <param name="database">database</param>
    /// <param name="viewname">the view name</param>
    /// <returns></returns>
    public static bool DeleteUserView(CDatabase database, string viewname)
    {
      // A missing view returns false at once, without calling DelegateException, so false means
      // either that the view is not there or that the drop failed. With no outer transaction, the
      // check and the drop run in separate transactions.
      if (!ExistUserView(database, viewname)) return false;

      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.Text;

        // Quotes the name the same way as CreateUserView, doubling each ']' inside the brackets.
        command.CommandText = "DROP VIEW  [dbo].[" + (viewname ?? string.Empty).Replace("]", "]]") + "]";

        command.ExecuteNonQuery();

        if (transactionStartedInThisFunction) database.Commit();

        return true;
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "User view delete failed!");

        return false;
      }
    }


    /// <summary>
    /// adds a user extended property
    /// </summary>
    /// <param name="database">database</param>
    /// <param name="viewname">the view name</param>
    /// <param name="columnname">the name of a column within a view (string.empty for none)</param>
    /// <param name="properties">the dictionary with name and value pairs</param>
    /// <returns></returns>
    public static bool AddExtraPropertyView(CDatabase database, string viewname, string columnname, Dictionary<string, string> properties)
    {
      // Adds one extended property per dictionary entry through sp_addextendedproperty. The
      // property is attached to the view itself, or to one of its columns when columnname is not
      // empty.
      bool transactionStartedInThisFunction = database.Transaction == null;
      try
      {
        if (transactionStartedInThisFunction) database.BeginTransaction();

        SqlCommand command = (SqlCommand)CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.sp_addextendedproperty";

        command.Parameters.Add(CDbConnection.NewSqlParameter("@level0type", SqlDbType.NVarChar, "SCHEMA"));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@level0name", SqlDbType.NVarChar, "dbo"));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@level1type", SqlDbType.NVarChar, "VIEW"));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@level1name", SqlDbType.NVarChar, viewname));

        // The level 2 parameters are added only for a column; without them the property attaches
        // to the view itself.
        if (columnname != string.Empty)
        {
          command.Parameters.Add(CDbConnection.NewSqlParameter("@level2type", SqlDbType.NVarChar, "COLUMN"));
          command.Parameters.Add(CDbConnection.NewSqlParameter("@level2name", SqlDbType.NVarChar, columnname));
        }

        // @name and @value are created once without values and refilled for every pair, so the
        // level parameters are reused across all calls.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@value", SqlDbType.NVarChar));

        // Each pair is one procedure call. If a later call fails and this method opened the
        // transaction, Abort also rolls back the pairs already added. An empty dictionary makes no
        // call and returns true.
        foreach (var keyValuePair in properties)
        {
          command.Parameters["@name"].Value = keyValuePair.Key;
          command.Parameters["@value"].Value = keyValuePair.Value;

          command.ExecuteNonQuery();
        }

        if (transactionStartedInThisFunction) database.Commit();

        return true;
      }
      catch (Exception exception)
      {
        if (transactionStartedInThisFunction) database.Abort();

        CDbTools.DelegateException(exception, "GetAllChildObjectsIDs failed!");

        return false;
      }
    }

  }
}
