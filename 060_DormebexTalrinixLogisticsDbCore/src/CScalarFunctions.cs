/*
 * Runs single-value SQL Server scalar functions for given IDs and turns each result into a .NET
 * value. Two connection styles appear. Most methods wrap the call in Database.BeginTransaction,
 * with Commit on success and Abort on failure. GetDormerioNameForElement and the two task-level
 * methods only open the connection when it was not open yet, and close it again afterwards. Every
 * method catches all exceptions and returns a fallback value (false, -1, 0, DateTime.MinValue or
 * an empty string), so a caller cannot tell a failure from a genuine result equal to that value.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>Datenbankfunktionen auf Einzelwerte</summary>
    public class CScalarFunctions
    {
      /// <summary>
      /// Selects which of two database functions GetDormerioNameForElement calls; each member maps
      /// to exactly one SELECT text in its switch.
      /// </summary>
      internal enum eDormerioNameForElement
      {
        eDrawingName,
        eFilesetName
      }
      /// <summary>
      /// Calls dbo.IsParentProject inside its own transaction and unboxes the scalar to bool. A
      /// NULL result arrives as DBNull, and the cast then throws; the catch aborts the transaction
      /// and returns false, the same value as a genuine "not a parent".
      /// </summary>
      public static bool IsParentProject(CDatabase Database, Guid projectID)
      {
        try
        {
          Database.BeginTransaction();
          IDbCommand command = CDbConnection.NewSqlCommand(Database);
          command.CommandType = CommandType.Text;
          command.CommandText = "SELECT dbo.IsParentProject(@projectID)";
          command.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));
          TIMStackFrame.WriteLine(command.CommandText);

          // The unboxing cast needs the function to return a bit value; any other type or NULL
          // goes to the catch.
          bool result = (bool)command.ExecuteScalar();

          Database.Commit();

          return result;
        }
        catch (Exception exception)
        {
          // The transaction is aborted before the exception is handed to CDbTools, and false is
          // returned in place of a result.
          Database.Abort();
          CDbTools.DelegateException(exception, "IsParentProject failed!");
          return false;
        }
      }

      /// <summary>
      /// Liefert für ein Objekt den Namen der Datei im Fileset an die er angehängt ist
      /// </summary>
      /// <param name="Database">Datenbank</param>
      /// <param name="objectID">ObjectID des Elements das angefragt werden soll</param>
      /// <returns>Name der Datei im Fileset des Elements</returns>
      internal static string GetDormerioNameForElement(CDatabase Database, Guid objectID, eDormerioNameForElement dormerioNameForElement)
      {
        // Stays empty and is returned unchanged if anything in the try block throws, so an empty
        // string stands for both "no name" and failure.
        string result = string.Empty;
        // True when the connection was not yet open, meaning this method opens it and must close
        // it. A caller holding an open connection gets false here, so the method neither connects
        // nor disconnects, and that connection stays as it was.
        bool connected = !(Database.SqlConnection.State == ConnectionState.Open);
        try
        {
          if (connected) Database.Connect();
          IDbCommand command = CDbConnection.NewSqlCommand(Database);
          command.CommandType = CommandType.Text;
          // Both functions take the same @ObjectID parameter, so only the command text depends on
          // the enum value.
          switch (dormerioNameForElement)
          {
            case eDormerioNameForElement.eDrawingName:
              command.CommandText = "SELECT dbo.GetDormerioDrawingNameForElement(@ObjectID)";
              break;
            case eDormerioNameForElement.eFilesetName:
              command.CommandText = "SELECT dbo.GetDormerioFilesetNameForElement(@ObjectID)";
              break;
            default:
              break;
          }
          command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, objectID));
          TIMStackFrame.WriteLine(command.CommandText);
          result = CDbTools.GetSafeString(command.ExecuteScalar());
          if (connected) Database.Disconnect();
        }
        catch (Exception)
        {
          // On failure the connection is closed only if this method opened it; the exception is
          // swallowed without being reported, and the empty result is returned.
          if (connected) Database.Disconnect();
        }
        return result;
      }


    /// <summary>
    /// Gibt true zurück, wenn ein Projekt ein Projekt-Template ist
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="objectID"></param>
    /// <returns></returns>
    public static bool IsObject_Template(CDatabase Database, string functionName, Guid objectID)
    {
      // Calls the scalar function named by functionName with the object ID in a transaction and
      // unboxes the result to bool, as IsParentProject does.
      try
          {
            Database.BeginTransaction();
            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.Text;
            // The name is put in brackets with each ']' doubled, so "Is]T" becomes dbo.[Is]]T]; a
            // null name turns into dbo.[].
            command.CommandText = "SELECT dbo.[" + (functionName ?? string.Empty).Replace("]", "]]") + "](@objectID)";
            command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, objectID));
            TIMStackFrame.WriteLine(command.CommandText);

            bool result = (bool)command.ExecuteScalar();

            Database.Commit();

            return result;
          }
          catch (Exception exception)
          {
            // Here the exception is passed on before the transaction is aborted, the reverse of
            // the order in IsParentProject.
            CDbTools.DelegateException(exception, "IsObject_Template failed!");
            Database.Abort();
            return false;
          }
      }


    /// <summary>
    /// Liefert die Anzahl der Index die frag  sind
    /// </summary>
    /// <param name="Database">BIM-Plus Datenbankverbindung</param>
    /// <returns>Anzahl der frag Index</returns>
    public static int CountIndexes_Fragmented(CDatabase Database)
    {
      // Reads the number of fragmented indexes from dbo.CountIndexes_Fragmented inside a
      // transaction.
      try
      {
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // CommandTimeout is in seconds, so the query may run for up to three minutes before
        // ADO.NET raises a timeout; that timeout lands in the catch and yields -1.
        command.CommandTimeout = 180;
        command.CommandText = "SELECT dbo.CountIndexes_Fragmented()";
        TIMStackFrame.WriteLine(command.CommandText);

        int count = CDbTools.GetSafeInt(command.ExecuteScalar());

        Database.Commit();
        return count;
      }
      catch (Exception exception)
      {
        CDbTools.DelegateException(exception, "CountIndexes_Fragmented failed!");
        Database.Abort();
        // -1 marks failure, so it differs from a real count of 0.
        return -1;
      }
    }



    /// <summary>
    /// Liefert das letzte Lieferdatum für die Lookbacksteuerung (z.B. Gewerk)
    /// </summary>
    /// <param name="Database">BIM-Plus Datenbankverbindung</param>
    /// <param name="objectID">ObjectID z.B. des Gewerks</param>
    /// <returns></returns>
    public static DateTime GetDeliveryDateForLookback(CDatabase Database, Guid objectID)
    {
      // Starts as DateTime.MinValue, the value returned when the query fails before a date is
      // read.
      DateTime result = DateTime.MinValue;

      try
      {
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;

        command.CommandText = "SELECT dbo.GetDeliveryDateForLookback(@objectID)";

        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, objectID));
        TIMStackFrame.WriteLine(command.CommandText);

        result = CDbTools.GetSafeDateTime(command.ExecuteScalar());

        Database.Commit();

        return result;
      }
      catch (Exception exception)
      {
        CDbTools.DelegateException(exception, "GetDeliveryDateForLookback failed!");
        Database.Abort();
        // If the read succeeded but Commit threw, result already holds the read date, so that date
        // is returned rather than MinValue.
        return result;
      }
    }



    /// <summary>
    /// Liefert das letzte Fertigungsfreigabedatum für die Lookbacksteuerung (z.B. Gewerk)
    /// </summary>
    /// <param name="Database">BIM-Plus Datenbankverbindung</param>
    /// <param name="objectID">ObjectID z.B. des Gewerks</param>
    /// <returns></returns>
    public static DateTime GetLastProductionDateForLookback(CDatabase Database, Guid objectID)
    {
      // Same pattern as GetDeliveryDateForLookback but calls dbo.GetLastProductionDateForLookback;
      // MinValue is returned when the read fails, and the read date is returned when only Commit
      // fails.
      DateTime result = DateTime.MinValue;

      try
      {
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;

        command.CommandText = "SELECT dbo.GetLastProductionDateForLookback(@objectID)";

        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, objectID));
        TIMStackFrame.WriteLine(command.CommandText);

        result = CDbTools.GetSafeDateTime(command.ExecuteScalar());

        Database.Commit();

        return result;
      }
      catch (Exception exception)
      {
        CDbTools.DelegateException(exception, "GetLastProductionDateForLookback failed!");
        Database.Abort();
        return result;
      }
    }


    /// <summary>
    /// Liefert das letzte Freigabedatum für die Lookbacksteuerung (z.B. Gewerk)
    /// </summary>
    /// <param name="Database">BIM-Plus Datenbankverbindung</param>
    /// <param name="objectID">ObjectID z.B. des Gewerks</param>
    /// <returns></returns>
    public static DateTime GetLastDesignReleaseDateForLookback(CDatabase Database, Guid objectID)
    {
      // Same pattern again for dbo.GetLastDesignReleaseDateForLookback, with MinValue as the value
      // for a failed read.
      DateTime result = DateTime.MinValue;

      try
      {
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;

        command.CommandText = "SELECT dbo.GetLastDesignReleaseDateForLookback(@objectID)";

        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, objectID));
        TIMStackFrame.WriteLine(command.CommandText);

        result = CDbTools.GetSafeDateTime(command.ExecuteScalar());

        Database.Commit();

        return result;
      }
      catch (Exception exception)
      {
        CDbTools.DelegateException(exception, "GetLastDesignReleaseDateForLookback failed!");
        Database.Abort();
        return result;
      }
    }

        /// <summary>
        /// Reads the task level ID of a project without a transaction and without TIMStackFrame
        /// logging, opening the connection only when it was closed. Any exception is swallowed
        /// without reaching CDbTools, and 0 is returned, so 0 can mean failure as well as a stored
        /// 0.
        /// </summary>
        public static int GetProjectTaskLevelID(CDatabase Database, Guid projectID)
        {
            int result = 0;
            bool openned = !(Database.SqlConnection.State == ConnectionState.Open);
            try
            {
                if (openned) Database.Connect();
                IDbCommand command = CDbConnection.NewSqlCommand(Database);
                command.CommandType = CommandType.Text;

                command.CommandText = "SELECT [dbo].[tortetra_func_GetProjectTaskLevelID](@projectID)";

                command.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));
                result = CDbTools.GetSafeInt(command.ExecuteScalar());
                // Closed here only if opened above, so a connection the caller opened stays open
                // after the call.
                if (openned) Database.Disconnect();
            }
            catch (Exception)
            {
                if (openned) Database.Disconnect();
            }
            return result;
        }

        /// <summary>
        /// Uses the same connect-only-if-closed pattern as GetProjectTaskLevelID, for the task
        /// level order ID of a parent; failures are swallowed and yield 0.
        /// </summary>
        public static int GetParentTaskLevelOrderID(CDatabase Database, Guid parentID)
        {
            int result = 0;
            bool openned = !(Database.SqlConnection.State == ConnectionState.Open);
            try
            {
                if (openned) Database.Connect();
                IDbCommand command = CDbConnection.NewSqlCommand(Database);
                command.CommandType = CommandType.Text;

                command.CommandText = "SELECT [dbo].[tortetra_func_GetParentTaskLevelOrderID](@parentID)";

                command.Parameters.Add(CDbConnection.NewSqlParameter("@parentID", SqlDbType.UniqueIdentifier, parentID));
                result = CDbTools.GetSafeInt(command.ExecuteScalar());
                if (openned) Database.Disconnect();
            }
            catch (Exception)
            {
                if (openned) Database.Disconnect();
            }
            return result;
        }

    /// <summary>
    /// Reads the property settings value key for an object in a transaction and converts the scalar
    /// with GetSafeStringEmpty; any failure aborts the transaction and returns string.Empty.
    /// </summary>
    public static string GetPropertySettingsValueKeyByAttribType(CDatabase Database, Guid ObjectID)
    {
      try
      {
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandText = "SELECT dbo.GetPropertySettingsValueKeyByAttribType(@ObjectID)";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, ObjectID));
        TIMStackFrame.WriteLine(command.CommandText);

        var result = CDbTools.GetSafeStringEmpty(command.ExecuteScalar());

        Database.Commit();

        return result;
      }
      catch (Exception exception)
      {
        Database.Abort();
        CDbTools.DelegateException(exception, "GetPropertySettingsValueKeyByAttribType failed!");
        return string.Empty;
      }
    }

  }
}
