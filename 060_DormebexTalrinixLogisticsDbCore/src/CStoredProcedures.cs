/*
 * Runs SQL Server stored procedures and SQL batches against a CDatabase through the static methods
 * of CStoredProcedures. The query methods build an IDbCommand with CDbConnection.NewSqlCommand and
 * bind typed parameters by name. They then do one of four things: construct a set object and call
 * Populate on it, read output or return parameters after ExecuteNonQuery, fill a DataTable through
 * SqlDataAdapter, or take a scalar. Lists of IDs reach the server as DataTables bound to
 * Structured parameters, several of them tied to server table types by TypeName. Connections are
 * handled in one of four ways: some methods leave connection state to the caller, some connect
 * only when the connection was closed on entry, some connect and disconnect unconditionally, and
 * some begin and commit a transaction only when Database.Transaction is null. Most failures go to
 * CDbTools.DelegateException or are swallowed, and then surface as null, false, Guid.Empty, -1 or
 * a status of 1.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System;
  using System.Data;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data.SqlClient;
  using System.Xml;
  using System.Linq;
  using Dormebex.Talrinix.Logistics.DbTools;
  using Dormebex.Talrinix.Logistics.Locking;

  /// <summary>
  /// Zusammenfassung für CStoredProcedures.
  /// </summary>
  public class CStoredProcedures
  {
    #region Queries for Elements

    /// <summary>
    /// Returns the elements under one parent, filtered by a type GUID and a dormerioid, as a
    /// CElementSet built from dbo.GetElementSetForParentByTypeAndDormerioID. No Connect or
    /// Disconnect is called here, so the command uses whatever connection state Database has. An
    /// exception anywhere, including inside Populate, goes to CDbTools.DelegateException and the
    /// method returns null. Callers must therefore test for null rather than only for an empty set.
    /// </summary>
    public static CElementSet GetElementSetForParentByTypeAndDormerioID(CDatabase Database,
                                                                       Guid parentelementID,
                                                                       System.Guid typGuid,
                                                                       long dormerioid)
    {

      try
      {
        // The command is created for this database and its parameters are added by name, so each
        // name must match a parameter of the stored procedure exactly.
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetElementSetForParentByTypeAndDormerioID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentElementID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@typGuid", SqlDbType.UniqueIdentifier, typGuid));
        // The long argument is bound as BigInt, so the full 64-bit range reaches the procedure
        // without narrowing.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dormerioid", SqlDbType.BigInt, dormerioid));

        // The set object takes the prepared command. Populate is called on it before it is
        // returned, so a failure while running the query surfaces here and lands in the catch.
        CElementSet elementSet = new CElementSet(Database, command);
        elementSet.Populate();
        return elementSet;
      }
      catch (Exception ex)
      {
        // The exception is handed on together with the method name, and null takes the place of
        // the set.
        CDbTools.DelegateException(ex, "GetElementSetForParentByTypeAndDormerioID failed!");
        return null;
      }

    }

    /// <summary>
    /// Same flow as GetElementSetForParentByTypeAndDormerioID, with no dormerioid filter. The set
    /// comes from dbo.GetElementSetForParentByType for one parent and one type, and the result is
    /// null on any exception.
    /// </summary>
    public static CElementSet GetElementSetForParentByType(CDatabase Database,
                                                           Guid parentelementID,
                                                           System.Guid typGuid)
    {
      
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetElementSetForParentByType";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentElementID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@typGuid", SqlDbType.UniqueIdentifier, typGuid));

        CElementSet elementSet = new CElementSet(Database, command);
        elementSet.Populate();
        return elementSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetElementSetForParentByType failed!");
        return null;
      }

    }

    /// <summary>
    /// Loads a CObjectSet from dbo.GetStateObjectSet for one project and a state name. The result
    /// is null after a failure reported through DelegateException.
    /// </summary>
    public static CObjectSet GetStateObjectSet(CDatabase Database,
                                               System.Guid projectID,
                                               string name)
    {

      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetStateObjectSet";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));
        // The name is bound as given to @nameState. Unlike GetAddressObjectSet, there is no
        // mapping of null or empty strings to DBNull here.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@nameState", SqlDbType.NVarChar, name));

        CObjectSet objectSet = new CObjectSet(Database, command);
        objectSet.Populate();
        return objectSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetStateObjectSet failed!");
        return null;
      }

    }

    /// <summary>
    /// Reads the extra-file attribute rows for all children of one object into a
    /// CAttribExtraFilesSet. The result is null on failure.
    /// </summary>
    public static CAttribExtraFilesSet GetAttribExtraFilesForAllChildElements(CDatabase Database,
                                                                              System.Guid objectID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        // A 180-second timeout replaces the provider default for this child-wide query, as it does
        // in the other GetAllChild methods. A query that runs longer raises a timeout exception,
        // which ends in DelegateException and null.
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAttribExtraFilesForAllChildElements";
        // The object ID is bound to @parentObjectID, the parameter name the child-traversal
        // procedures in this class share.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));

        CAttribExtraFilesSet attribExtraFilesSet = new CAttribExtraFilesSet(Database, command);
        attribExtraFilesSet.Populate();
        return attribExtraFilesSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAttribExtraFilesForAllChildElements failed!");
        return null;
      }

    }

    /// <summary>
    /// Returns every child element of one object as a CElementSet through dbo.GetAllChildElements,
    /// with a 180-second timeout. The result is null on failure.
    /// </summary>
    public static CElementSet GetAllChildElements(CDatabase Database,
                                                  System.Guid objectID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildElements";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));

        CElementSet elementSet = new CElementSet(Database, command);
        elementSet.Populate();
        return elementSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildElements failed!");
        return null;
      }
    
    }

    /// <summary>
    /// Runs dbo.GetAllChildObjectIDsWithAppFlag for one parent and wraps the rows in a CObjectSet.
    /// The result is null on failure.
    /// </summary>
    public static CObjectSet GetAllChildObjectIDsWithAppFlag(CDatabase Database,
                                                             System.Guid objectID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildObjectIDsWithAppFlag";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));

        CObjectSet objectSet = new CObjectSet(Database, command);
        objectSet.Populate();
        return objectSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildElements failed!");
        return null;
      }
    
    }

    /// <summary>
    /// Sends two ID lists, the objects and the type filter, as table-valued parameters to
    /// dbo.GetAllRelativeElements. It returns the first result set as a plain DataTable instead of
    /// a typed set, or null on any failure.
    /// </summary>
    public static DataTable GetAllRelativeElements(CDatabase Database,
                                                   List<Guid> ObjectIDs,
                                                   List<Guid> typesGuids)
    {
      try
      {
        // The cast to SqlCommand is needed because the SqlDataAdapter constructor further down
        // takes a SqlCommand, not an IDbCommand.
        SqlCommand command = CDbConnection.NewSqlCommand(Database) as SqlCommand;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllRelativeElements";

        // Each object ID becomes one row of a one-column table. An empty list sends an empty
        // table, not NULL, and a null list throws inside the try and ends as null.
        DataTable tempTable = new DataTable();
        tempTable.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
        foreach (Guid ObjectID in ObjectIDs)
        {
          tempTable.Rows.Add(new object[] { ObjectID });
        }

        // Neither structured parameter in this method gets a TypeName, unlike the UDT methods
        // further down.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@inputObjectID", SqlDbType.Structured, tempTable));

        // A new DataTable is created so the first parameter keeps its own rows. The type IDs go
        // into a column that is also named ObjectID.
        tempTable = new DataTable();
        tempTable.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
        foreach(Guid typeID in typesGuids)
          tempTable.Rows.Add(new object[] { typeID });
        command.Parameters.Add(CDbConnection.NewSqlParameter("@filterTypeID", SqlDbType.Structured, tempTable));

        DataSet dataSet = new DataSet();
        IDataAdapter adapter = new SqlDataAdapter(command);
        // Fill runs the procedure and copies each result set it returns into its own table of
        // dataSet.
        adapter.Fill(dataSet);

        // Only the first result set is returned. If the procedure returns none, Tables[0] throws
        // and the catch yields null.
        return dataSet.Tables[0];
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllRelativeElements failed!");
        return null;
      }
    }

    /// <summary>
    /// Collects the picture attributes of all children of one object into a CAttribPictureSet, with
    /// a 180-second timeout. The result is null on failure.
    /// </summary>
    public static CAttribPictureSet GetAllChildPictures(CDatabase Database,
                                                        System.Guid objectID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildPictures";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));

        CAttribPictureSet attribPictureSet = new CAttribPictureSet(Database, command);
        attribPictureSet.Populate();
        return attribPictureSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildPictures failed!");
        return null;
      }

    }

    /// <summary>
    /// Loads the material elements under a family, limited to one material type, into a
    /// CAttribMaterialElementSet. The result is null on failure.
    /// </summary>
    public static CAttribMaterialElementSet GetAllChildMaterials(CDatabase Database,
                                                                 System.Guid familyID,
                                                                 System.Guid materialTypeID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildMaterials";
        // The family ID is bound to @parentObjectID, the same parameter name the other child
        // procedures use.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, familyID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@materialTypeID", SqlDbType.UniqueIdentifier, materialTypeID));

        CAttribMaterialElementSet attribMaterialSet = new CAttribMaterialElementSet(Database, command);
        attribMaterialSet.Populate();
        return attribMaterialSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildMaterials failed!");
        return null;
      }

    }

    #endregion

    #region Queries for Elements UDT

    /// <summary>
    /// Returns child elements for a division, an optional discipline and a schema. The candidate
    /// rows are passed in as a table-valued parameter typed [dbo].[tempTORFlag], and the result is
    /// a CElementSet, or null on failure.
    /// </summary>
    public static CElementSet GetAllChildElementsUDT(CDatabase Database,
                                                     DataTable tempTable,
                                                     System.Guid divisionID,
                                                     Guid disciplineID,
                                                     string schema)
    {
      // A null table falls back to the shared Database.TempTORFlagTable. The rows sent are then
      // whatever an earlier call left in it, for example CreateAndFillSelectedRootObjectTable,
      // which fills that same table when it gets null.
      if(tempTable == null)
      {
        tempTable = Database.TempTORFlagTable;
      }

      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildElementsUDT";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@divisionID", SqlDbType.UniqueIdentifier, divisionID));
        // Guid.Empty is replaced by SqlGuid.Null, so in that case the procedure receives NULL for
        // @disciplineID. Any other GUID is sent unchanged.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@disciplineID", SqlDbType.UniqueIdentifier, disciplineID == Guid.Empty ? System.Data.SqlTypes.SqlGuid.Null : disciplineID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@schema", SqlDbType.NVarChar, schema));
        // The TypeName set right after this line names the server table type. The DataTable's
        // columns must line up with that type's columns in the same order.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, tempTable));
        (command.Parameters["@tempTable"] as SqlParameter).TypeName = "[dbo].[tempTORFlag]";

        CElementSet elementSet = new CElementSet(Database, command);
        elementSet.Populate();
        return elementSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildElementsUDT failed!");
        return null;
      }
    
    }

    /// <summary>
    /// Returns the child pictures for a division, an optional discipline and a schema through
    /// dbo.GetAllChildPicturesUDT. Rows whose ObjectID is in availableIDs can first be taken out of
    /// the default table.
    /// </summary>
    public static CAttribPictureSet GetAllChildPicturesUDT(CDatabase Database,
                                                           List<Guid> availableIDs,
                                                           DataTable tempTable,
                                                           System.Guid divisionID,
                                                           Guid disciplineID,
                                                           string schema)
    {
      // When a table is passed in, it is sent unchanged and availableIDs is not consulted at all.
      DataTable dataTable = tempTable;
      if (tempTable == null)
      {
        // The default is a Copy of the first table in the DataSet that TempTORFlagTable belongs
        // to. Removing rows below therefore changes only the copy, not the shared table.
        dataTable = Database.TempTORFlagTable.DataSet.Tables[0].Copy();
        // Rows.Find needs a primary key. Making ObjectID the key also means a copy that holds the
        // same ObjectID twice throws here, before the try.
        dataTable.PrimaryKey = new[] { dataTable.Columns["ObjectID"] };
        // Each listed ID is removed from the copy if present, so the procedure sees only the
        // remaining rows. With rows A, B and C and availableIDs {B, X}, rows A and C are sent and
        // X is ignored. A null availableIDs throws here, outside the try, and reaches the caller.
        foreach(Guid availableID in availableIDs)
        {
          DataRow dataRow = dataTable.Rows.Find(new object[]{availableID});
          if (dataRow != null)
            dataTable.Rows.Remove(dataRow);
        }
      }

      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.GetAllChildPicturesUDT";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@divisionID", SqlDbType.UniqueIdentifier, divisionID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@disciplineID", SqlDbType.UniqueIdentifier, disciplineID == Guid.Empty ? System.Data.SqlTypes.SqlGuid.Null : disciplineID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@schema", SqlDbType.NVarChar, schema));
        // The copied or caller-supplied table is what gets sent, typed as [dbo].[tempTORFlag] by
        // the next line.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, dataTable));
        (command.Parameters["@tempTable"] as SqlParameter).TypeName = "[dbo].[tempTORFlag]";

        CAttribPictureSet attribPictureSet = new CAttribPictureSet(Database, command);
        attribPictureSet.Populate();
        return attribPictureSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildPicturesUDT failed!");
        return null;
      }
    
    }
    #endregion

    #region Queries for Objects

    /// <summary>
    /// Searches objects by address fields through dbo.GetAddressObjectSet. Every field passes
    /// through ParameterValue, so a field left null or empty reaches the procedure as SQL NULL. The
    /// result is a CObjectSet, or null on failure.
    /// </summary>
    public static CObjectSet GetAddressObjectSet(CDatabase database,
                                                 String name,
                                                 String address,
                                                 String street,
                                                 String country,
                                                 String phone1,
                                                 String phone2,
                                                 String phone3,
                                                 String email,
                                                 String fax,
                                                 String zipCity,
                                                 String web)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAddressObjectSet";
        // All eleven fields are bound as NVarChar, with values mapped by ParameterValue.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Name", SqlDbType.NVarChar, ParameterValue(name)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Address", SqlDbType.NVarChar, ParameterValue(address)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Street", SqlDbType.NVarChar, ParameterValue(street)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Country", SqlDbType.NVarChar, ParameterValue(country)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Phone1", SqlDbType.NVarChar, ParameterValue(phone1)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Phone2", SqlDbType.NVarChar, ParameterValue(phone2)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Phone3", SqlDbType.NVarChar, ParameterValue(phone3)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Email", SqlDbType.NVarChar, ParameterValue(email)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Fax", SqlDbType.NVarChar, ParameterValue(fax)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Zip_City", SqlDbType.NVarChar, ParameterValue(zipCity)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Web", SqlDbType.NVarChar, ParameterValue(web)));
        // The set is built and populated on the caller's connection state; no Connect is called
        // here.
        CObjectSet objectSet = new CObjectSet(database, command);
        objectSet.Populate();
        return objectSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAddressObjectSet failed!");
        return null;
      }

    }

    /// <summary>
    /// Maps null and zero-length strings to DBNull.Value and passes any other string through
    /// unchanged. A string of spaces is therefore sent as spaces, not as NULL.
    /// </summary>
    private static Object ParameterValue(string value)
    {
        return (String.IsNullOrEmpty(value)) ? System.DBNull.Value : (object)value;
    }
    #endregion

    #region Miscellaneous Queries

    /// <summary>
    /// Deletes a project through dbo.DeleteProject inside a transaction that this method always
    /// begins, even when Database already has one. It commits on success. On failure it calls
    /// Database.Abort and then DelegateException, and the caller gets no result value.
    /// </summary>
    public static void DeleteProject(CDatabase Database, System.Guid projectID)
    {
      try
      {
        // BeginTransaction is called before the command is created, so the command is made after
        // the transaction exists.
        Database.BeginTransaction();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        // 1800 seconds, thirty minutes, for the whole deletion.
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DeleteProject";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));

        // TIMStackFrame.WriteLine receives the procedure name before the call runs.
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        Database.Commit();
      }
      catch (Exception ex)
      {
        // Abort runs before the exception is handed on, so the transaction is ended before the
        // failure is reported.
        Database.Abort();
        CDbTools.DelegateException(ex, "Deleting project failed!");
      }
    
    }

    /// <summary>
    /// Returns the project ID for an element through the InputOutput parameter of dbo.GetProjectID.
    /// It connects only if the connection was not open on entry, and any failure is swallowed and
    /// gives Guid.Empty.
    /// </summary>
    public static Guid GetProjectID(CDatabase Database, Guid ElementID)
    {
      // An empty ElementID is rejected with the same ArgumentNullException as a null Database.
      if (Database == null || ElementID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      // Guid.Empty is both the value sent in through @projectID and the value returned when
      // anything fails.
      Guid projectID = Guid.Empty;

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetProjectID";
        // Add input parameter
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, ElementID));
        // The parameter is InputOutput rather than Output, so Guid.Empty travels in and the
        // procedure's value is read back from the same object after execution.
        IDbDataParameter par = CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID);
        par.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(par);
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        // A DBNull result makes this cast throw. The catch then disconnects if needed and the
        // method returns Guid.Empty.
        projectID = (Guid)par.Value;

        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception)
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      // The same Guid.Empty comes back whether the call failed or the procedure produced it, and
      // failures are not reported anywhere.
      return projectID;
    }

    /// <summary>
    /// Fills a caller-owned DefaultCalendarCheckResults from four output parameters of
    /// dbo.CheckDefaultCalendar for one calendar and point in time. It connects only if needed and,
    /// unlike most methods here, rethrows failures.
    /// </summary>
    public static void CheckDefaultCalendar(CDatabase Database, Guid calendarID, DateTime time, ref DefaultCalendarCheckResults results)
    {
      // An empty calendarID throws ArgumentNullException just like a null Database.
      if (Database == null || calendarID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CheckDefaultCalendar";
        // Add input parameter
        command.Parameters.Add(CDbConnection.NewSqlParameter("@calendarID", SqlDbType.UniqueIdentifier, calendarID));
        // The time is bound as SQL DateTime.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@time", SqlDbType.DateTime, time));
        // Add return parameter
        IDbDataParameter dayAvailableParam = CDbConnection.NewSqlParameter("@dayAvailable", SqlDbType.Bit);
        // Output parameters are created without a value. After ExecuteNonQuery, each one holds
        // what the procedure assigned, or DBNull if the procedure left it NULL.
        dayAvailableParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(dayAvailableParam);
        IDbDataParameter availableHoursParam = CDbConnection.NewSqlParameter("@availableHours", SqlDbType.Float);
        availableHoursParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(availableHoursParam);
        IDbDataParameter hasExceptionParam = CDbConnection.NewSqlParameter("@hasException", SqlDbType.Bit);
        hasExceptionParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(hasExceptionParam);
        IDbDataParameter exceptionHoursParam = CDbConnection.NewSqlParameter("@exceptionHours", SqlDbType.Float);
        exceptionHoursParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(exceptionHoursParam);
        command.ExecuteNonQuery();

        // Each result field is written only when its output is not DBNull, so fields the procedure
        // leaves NULL keep whatever the caller preset. For example, with results.AvailableHours
        // preset to 8 and @availableHours NULL, the 8 remains.
        if (dayAvailableParam.Value != DBNull.Value)
        {
          results.DayAvailable = (bool)dayAvailableParam.Value;
        }
        if (availableHoursParam.Value != DBNull.Value)
        {
          results.AvailableHours = (double)availableHoursParam.Value;
        }
        if (hasExceptionParam.Value != DBNull.Value)
        {
          results.HasException = (bool)hasExceptionParam.Value;
        }
        if (exceptionHoursParam.Value != DBNull.Value)
        {
          results.ExceptionHours = (double)exceptionHoursParam.Value;
        }
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception e)
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        // The connection opened here is closed first, then the exception is rethrown to the
        // caller.
        throw e;
      }
    }

    /// <summary>
    /// Same connect-if-needed and rethrow pattern as CheckDefaultCalendar, against
    /// dbo.CheckSimpleCalendar. It reads availability and exception percentages instead of hours
    /// into the caller's SimpleCalendarCheckResults.
    /// </summary>
    public static void CheckSimpleCalendar(CDatabase Database, Guid calendarID, DateTime time, ref SimpleCalendarCheckResults results)
    {
      // An empty calendarID is rejected with ArgumentNullException before any connection is made.
      if (Database == null || calendarID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CheckSimpleCalendar";
        // Add input parameter
        command.Parameters.Add(CDbConnection.NewSqlParameter("@calendarID", SqlDbType.UniqueIdentifier, calendarID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@time", SqlDbType.DateTime, time));
        // Add return parameter
        IDbDataParameter dayAvailableParam = CDbConnection.NewSqlParameter("@dayAvailable", SqlDbType.Bit);
        dayAvailableParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(dayAvailableParam);
        IDbDataParameter availablePercentageParam = CDbConnection.NewSqlParameter("@availablePercentage", SqlDbType.Float);
        availablePercentageParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(availablePercentageParam);
        IDbDataParameter hasExceptionParam = CDbConnection.NewSqlParameter("@hasException", SqlDbType.Bit);
        hasExceptionParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(hasExceptionParam);
        IDbDataParameter exceptionPercentageParam = CDbConnection.NewSqlParameter("@exceptionPercentage", SqlDbType.Float);
        exceptionPercentageParam.Direction = ParameterDirection.Output;
        command.Parameters.Add(exceptionPercentageParam);
        // All four outputs are read only after this call; before it they hold no values.
        command.ExecuteNonQuery();

        if (dayAvailableParam.Value != DBNull.Value)
        {
          results.DayAvailable = (bool)dayAvailableParam.Value;
        }
        if (availablePercentageParam.Value != DBNull.Value)
        {
          results.AvailablePercentage = Convert.ToDouble(availablePercentageParam.Value);
        }
        if (hasExceptionParam.Value != DBNull.Value)
        {
          results.HasException = (bool)hasExceptionParam.Value;
        }
        // As with the other outputs, a NULL percentage leaves the caller's preset value in
        // results.
        if (exceptionPercentageParam.Value != DBNull.Value)
        {
          results.ExceptionPercentage = Convert.ToDouble(exceptionPercentageParam.Value);
        }
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception e)
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        // The connection is closed first when this method opened it, then the exception is
        // rethrown.
        throw e;
      }
    }

    /// <summary>
    /// Returns the root ID above an element through dbo.GetRootID. It connects only if needed and
    /// gives Guid.Empty on failure.
    /// </summary>
    public static Guid GetRootID(CDatabase Database, Guid ElementID)
    {
      if (Database == null || ElementID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      Guid rootID = Guid.Empty;
      // The root name is sent in and read back, but only rootID leaves the method.
      string rootName = String.Empty;

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetRootID";
        // Add input parameter
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, ElementID));
        // Both outputs are InputOutput, so their initial values, Guid.Empty and an empty name, are
        // sent to the procedure too.
        IDbDataParameter par = CDbConnection.NewSqlParameter("@rootID", SqlDbType.UniqueIdentifier, rootID);
        par.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(par);
        IDbDataParameter rootParam = CDbConnection.NewSqlParameter("@rootName", SqlDbType.NVarChar, rootName);
        rootParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(rootParam);
        command.ExecuteNonQuery();
        rootID = (Guid)par.Value;
        // If the name comes back as DBNull, this cast throws after rootID was already set on the
        // previous line. The catch then disconnects, and the ID read just before is still
        // returned.
        rootName = (String)rootParam.Value;

        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception)
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      // Guid.Empty is returned if the exception came before the ID was read.
      return rootID;
    }

    /// <summary>
    /// Deletes all sub-objects of the given IDs through
    /// dbo.DeleteAllChildElementsInTemporaryObjectRelationAppFlagTableUDT, sending the IDs as a
    /// [dbo].[tempForDelete] table. It returns true on success and false after any exception, which
    /// is not passed on.
    /// </summary>
    public static bool DeleteAllSubObjects(CDatabase Database, List<Guid> ObjectIDs)
    {
      bool retValue = false;
      // This string only names the DataTable inside the local DataSet; no server table of that
      // name is created.
      string tempData = "TemporaryDormerioTableForDelete";
      if (Database == null || ObjectIDs == null)
      {
        throw new ArgumentNullException();
      }
      // An empty list succeeds without touching the database.
      if (ObjectIDs.Count == 0)
      {
        return true;
      }
      // When the caller already holds a transaction, this method neither begins, commits nor
      // aborts it, and the outcome stays with the caller.
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(tempData);
        // The five columns ObjectID, ParentID, ObjectName, AppFlag and temp are positional. They
        // must match the columns of [dbo].[tempForDelete] in this order.
        dataSet.Tables[tempData].Columns.Add("ObjectID", typeof(System.Guid));
        dataSet.Tables[tempData].Columns.Add("ParentID", typeof(System.Guid));
        dataSet.Tables[tempData].Columns.Add("ObjectName", typeof(string));
        dataSet.Tables[tempData].Columns.Add("AppFlag", typeof(long));
        dataSet.Tables[tempData].Columns.Add("temp", typeof(int));

        int i;

        for (i = 0; i < ObjectIDs.Count; i++)
        {
          // Each ID is sent with a null parent, the name "Element", and zero in the two numeric
          // columns.
          dataSet.Tables[tempData].Rows.Add(new object[] { ObjectIDs[i], null, "Element", 0, 0 });
        }
        DataTable dataTable = dataSet.Tables[tempData];

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DeleteAllChildElementsInTemporaryObjectRelationAppFlagTableUDT";
        // The TypeName set on the next line ties the table to the server type it must match.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTableinput", SqlDbType.Structured, dataTable));
        (command.Parameters["@tempTableinput"] as SqlParameter).TypeName = "[dbo].[tempForDelete]";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        // Commit if not previously opened
        if (autoManageTransaction == true)
        { Database.Commit(); }
        // The rows are cleared only after success. On failure the DataSet is left to go out of
        // scope.
        dataSet.Clear();
        retValue = true;
      }
      catch (Exception)
      {
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
      // Stays false when the catch ran, since only the success path sets it to true.
      return retValue;
    }

    /// <summary>
    /// Deletes the given objects through [dbo].[Delete_ElementsUDT], sending their IDs as an
    /// [dbo].[ObjectGuids] table. A SET batch runs first, and the whole sequence is held under a
    /// lock on the Database object.
    /// </summary>
    public static bool DeleteObjects(CDatabase Database, List<Guid> ObjectIDs)
    {
      if (Database == null || ObjectIDs == null)
      {
        // A null list or database throws before the lock is taken.
        throw new ArgumentNullException();
      }
      if (ObjectIDs.Count == 0)
      { return true; }

      // True means this method owns the transaction. False means the caller's transaction stays
      // open and only Connect and Disconnect are paired here.
      bool autoManageTransaction = (Database.Transaction == null);
      // The table is created outside the try so the finally block can clear it on every path.
      DataTable tempData = new DataTable();

      // lock (Database) serializes calls through this method on the same CDatabase instance. It
      // only excludes other code that also locks that same object.
      lock (Database)
      {
        // Try to delete
        try
        {
          // With its own transaction, BeginTransaction is used. Inside a caller's transaction only
          // Connect is called, and the Disconnect in the finally block pairs with it.
          if (autoManageTransaction == true)
          { Database.BeginTransaction(); }
          else
          { Database.Connect(); }

          IDbCommand command = CDbConnection.NewSqlCommand(Database);
          command.CommandType = CommandType.Text;
          // The SET batch runs first on the same connection, so these session options are in
          // effect for the procedure call that follows.
          command.CommandText =
              "\r\n" +
              "                    SET ANSI_NULLS ON\r\n" +
              "                    SET ANSI_PADDING ON\r\n" +
              "                    SET ANSI_WARNINGS ON\r\n" +
              "                    SET ARITHABORT ON\r\n" +
              "                    SET CONCAT_NULL_YIELDS_NULL ON\r\n" +
              "                    SET QUOTED_IDENTIFIER ON\r\n" +
              "                    SET NUMERIC_ROUNDABORT OFF";

          TIMStackFrame.WriteLine(command.CommandText);
          command.ExecuteNonQuery();

          // One Guid column named ObjectID, one row per ID added in list order.
          tempData.Columns.Add("ObjectID", typeof(System.Guid));

          foreach (Guid id in ObjectIDs)
          {
            tempData.Rows.Add(new object[] { id });
          }

          // Add the given ObjectIDs to a single datatable and delete them

          command = CDbConnection.NewSqlCommand(Database);

          // A new command is created for the procedure; the SET batch command is not reused.
          command.CommandType = CommandType.StoredProcedure;
          // 30 * 60 = 1800 seconds.
          command.CommandTimeout = 30 * 60;
          command.CommandText = "[dbo].[Delete_ElementsUDT]";
          command.Parameters.Add(CDbConnection.NewSqlParameter("@data", SqlDbType.Structured, tempData));
          
          // force the CLR datatype Hack on the SQL Server
          (command.Parameters["@data"] as SqlParameter).TypeName = "[dbo].[ObjectGuids]";

          TIMStackFrame.WriteLine(command.CommandText);
          // The structured parameter goes out with the TypeName set just above.
          command.ExecuteNonQuery();

          // Commit if not previously opened
          if (autoManageTransaction == true)
          { Database.Commit(); }
        }
        catch (Exception ex)
        {
          // Abort if not committed
          if (autoManageTransaction == true)
          { Database.Abort(); }
          // The abort, if any, has already run when the failure is reported.
          CDbTools.DelegateException(ex, "DeleteObjects failed!");
        }
        finally
        {
          // Runs on success and failure alike. It disconnects only in the caller-transaction case,
          // where Connect was called, and always clears the row data.
          if (autoManageTransaction == false)
          { Database.Disconnect(); }
          // clean memory
          tempData.Clear();
        }
      }
      // Reached after both success and a caught failure, so true does not show that the delete
      // happened. A failure is visible only through DelegateException.
      return true;
    }
    
    /// <summary>
    /// Deletes an existing project/ project element depending on the ObjectName parameter.
    /// </summary>
    /// <param name="Database">The CDatabase</param>
    /// <param name="ObjectID">The ObjectID of Project/Element</param>
    /// <param name="ObjectName">The object name which might be "Project" or "Element"</param>
    /// <returns>true on successful false on failure.</returns>
    public static bool DeleteObject(CDatabase Database, Guid ObjectID, String ObjectName)
    {
      // An empty ObjectID throws ArgumentNullException just like a null Database.
      if (Database == null || ObjectID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Null Transaction means this method begins, commits or aborts its own transaction;
      // otherwise it leaves the caller's transaction alone.
      bool autoManageTransaction = (Database.Transaction == null);
      bool retvalue = false;

      // Try to delete
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        // One command object serves both the SET batch and the procedure call. After the batch,
        // its type, timeout, parameter and text are changed in place.
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandText =
            "\r\n" +
            "                    SET ANSI_NULLS ON\r\n" +
            "                    SET ANSI_PADDING ON\r\n" +
            "                    SET ANSI_WARNINGS ON\r\n" +
            "                    SET ARITHABORT ON\r\n" +
            "                    SET CONCAT_NULL_YIELDS_NULL ON\r\n" +
            "                    SET QUOTED_IDENTIFIER ON\r\n" +
            "                    SET NUMERIC_ROUNDABORT OFF";

        TIMStackFrame.WriteLine(command.CommandText);
        // The SET options take effect for the session before the delete procedure runs on the same
        // command.
        command.ExecuteNonQuery();

        // From here the same command is switched to a stored procedure call.
        command.CommandType = CommandType.StoredProcedure;
        // 180 seconds is the default for this call; Project and Element raise it to 1800 below.
        command.CommandTimeout = 3 * 60;
        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, ObjectID));
        // The switch on ObjectName picks the procedure. Project and Element share
        // dbo.Delete_ProjectElementUDT, and the other ten names each map to their own delete
        // procedure. For example, "Stack" runs dbo.DeleteStack with the 180-second timeout.
        // Matching is exact and case-sensitive.
        switch (ObjectName)
        {
          case "Project":
          case "Element":
            // Thirty minutes for project or element deletes, against three minutes for the other
            // kinds.
            command.CommandTimeout = 30 * 60;
            command.CommandText = "dbo.Delete_ProjectElementUDT";
            break;

          case "Caster":
            command.CommandText = "dbo.DeleteCaster";
            break;

          case "CasterElement":
            command.CommandText = "dbo.DeleteCasterElement";
            break;

          case "Stack":
            command.CommandText = "dbo.DeleteStack";
            break;

          case "StackElement":
            command.CommandText = "dbo.DeleteStackElement";
            break;

          case "Phase":
            command.CommandText = "dbo.DeletePhase";
            break;

          case "PhaseElement":
            command.CommandText = "dbo.DeletePhaseElement";
            break;

          case "Template":
            command.CommandText = "dbo.DeleteTemplate";
            break;

          case "PlanningLevel":
            command.CommandText = "dbo.DeletePlanningLevel";
            break;

          case "ResourceInstance":
            command.CommandText = "dbo.DeleteResourceInstance";
            break;

          case "RoleInstance":
            command.CommandText = "dbo.DeleteRoleInstance";
            break;

          default:
            // An unknown name throws inside the try, so it is caught: an owned transaction is
            // aborted and the method returns false. The SET batch has already run by then.
            throw new ArgumentException("the arguments provided to a method is not valid");
        }
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        retvalue = true;

        // Commit if not previously opened
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
        CDbTools.DelegateException(ex, "DeleteObject failed!");
      }
      // True only when the procedure ran and the flag was set before the commit step.
      return retvalue;
    }

    /// <summary>
    /// Copies a project from one database to another by running dbo.Export_ProjectElement on the
    /// destination, with both database names passed as text. The destination transaction is managed
    /// here only if none is open, and any failure yields false without a report.
    /// </summary>
    public static bool ExportProject(CDatabase sourceDatabase, CDatabase destDatabase, System.Guid projectID)
    {
      // All three arguments are required; an empty projectID also throws ArgumentNullException.
      if (sourceDatabase == null || destDatabase == null || projectID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (destDatabase.Transaction != null)
      {
        autoManageTransaction = false;
      }
      bool retvalue = false;

      // Try to export
      try
      {
        if (autoManageTransaction == true)
        { destDatabase.BeginTransaction(); }

        // The command runs on destDatabase. The source is identified only by its DatabaseName,
        // passed to the procedure as a string.
        IDbCommand command = CDbConnection.NewSqlCommand(destDatabase);
        command.CommandType = CommandType.StoredProcedure;
        // 30 * 60 = 1800 seconds for the whole export.
        command.CommandTimeout = 30 * 60;
        command.CommandText = "dbo.Export_ProjectElement";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, projectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@sourceDBName", SqlDbType.NVarChar, sourceDatabase.DatabaseName));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@destDBName", SqlDbType.NVarChar, destDatabase.DatabaseName));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        retvalue = true;

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { destDatabase.Commit(); }
      }
      catch (Exception)
      {
        // Abort if not committed
        if (autoManageTransaction == true)
        { destDatabase.Abort(); }
      }
      // False after any failure; the exception is not passed to DelegateException.
      return retvalue;
    }

    /// <summary>
    /// Runs dbo.CloseAllConnections on sourceDatabase for the destination's database name. Connect
    /// and Disconnect are unconditional: the finally block disconnects sourceDatabase even if it
    /// was connected before the call.
    /// </summary>
    public static bool CloseAllConnections(CDatabase sourceDatabase, CDatabase destDatabase)
    {
      if (sourceDatabase == null || destDatabase == null)
      {
        throw new ArgumentNullException();
      }

      // Try to close
      bool retvalue = false;
      try
      {
        // Connect to database
        sourceDatabase.Connect();

        // Create COmmand
        IDbCommand command = CDbConnection.NewSqlCommand(sourceDatabase);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CloseAllConnections";
        // Only the destination's name is used; its own connection is never opened here.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@DatabaseName", SqlDbType.NVarChar, destDatabase.DatabaseName));
        
        // execute
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        retvalue = true;
      }
      catch (Exception e)
      {
          // The exception is passed on without a message, and the method then returns false.
          CDbTools.DelegateException(e);
      }
      finally
      {
          // Runs on success and failure, after the result has been decided.
          sourceDatabase.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Switches a database to RESTRICTED_USER with ROLLBACK IMMEDIATE, so other sessions' open
    /// transactions are rolled back and the change takes effect at once. The statement runs on that
    /// database's own connection.
    /// </summary>
    public static bool DisconnectOtherUsers(CDatabase destDatabase)
    {
      if (destDatabase == null)
      {
        throw new ArgumentNullException();
      }

      // Try to close
      bool retvalue = false;
      try
      {
        // Connect to database
        destDatabase.Connect();

        // Create COmmand
        IDbCommand command = CDbConnection.NewSqlCommand(destDatabase);
        // The name cannot be a parameter in ALTER DATABASE, so it is escaped by QuoteIdentifier
        // and wrapped in brackets. A name a]b becomes [a]]b].
        command.CommandText = "ALTER DATABASE [" + QuoteIdentifier(destDatabase.DatabaseName) + "] SET RESTRICTED_USER WITH ROLLBACK IMMEDIATE";

        // execute
        TIMStackFrame.WriteLine(command.CommandText);
        // No CommandType is set, so the provider's default Text type is used for this statement.
        command.ExecuteNonQuery();

        retvalue = true;
      }
      catch (Exception e)
      {
          CDbTools.DelegateException(e);
      }
      finally
      {
          // Disconnect runs on every path, even if destDatabase was connected before the call.
          destDatabase.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Detaches the destination database by running sp_detach_db on sourceDatabase's connection. It
    /// returns true when the statement ran, false after a failure passed to DelegateException, and
    /// always disconnects sourceDatabase afterwards.
    /// </summary>
    public static bool DetachDatabase(CDatabase sourceDatabase, CDatabase destDatabase)
    {
      if (sourceDatabase == null || destDatabase == null)
      {
        throw new ArgumentNullException();
      }

      // Try to error
      bool retvalue = false;
      try
      {
        // Connect to database
        sourceDatabase.Connect();

        // Create COmmand
        IDbCommand command = CDbConnection.NewSqlCommand(sourceDatabase);
        // The database name travels as the @dbname parameter of this text batch, and the second
        // argument is the literal 'true'.
        command.CommandText = "EXEC sp_detach_db @dbname, 'true'";
        // A null name is sent as an empty string rather than NULL.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, destDatabase.DatabaseName ?? String.Empty));

        // execute
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        retvalue = true;
      }
      catch (Exception e)
      {
          CDbTools.DelegateException(e);
      }
      finally
      {
          // Always disconnects sourceDatabase, whatever its state was before the call.
          sourceDatabase.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Attaches a database from a single file by running sp_attach_single_file_db on
    /// sourceDatabase. It returns true when the statement ran, and all three arguments must be
    /// non-null.
    /// </summary>
    public static bool AttachDatabase(CDatabase sourceDatabase, string dbname, string filename)
    {
      if (sourceDatabase == null || dbname == null || filename == null)
      {
        throw new ArgumentNullException();
      }

      // Try to error
      bool retvalue = false;
      try
      {
        // Connect to database
        sourceDatabase.Connect();

        // Create Command
        IDbCommand command = CDbConnection.NewSqlCommand(sourceDatabase);
        // Both the name and the file path go in as parameters of the text batch, not as literals.
        command.CommandText = "EXEC sp_attach_single_file_db @dbname, @filename";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, dbname));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@filename", SqlDbType.NVarChar, filename));

        // execute
        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        retvalue = true;
      }
      catch (Exception e)
      {
          CDbTools.DelegateException(e);
      }
      finally
      {
          // Runs on every path and closes sourceDatabase's connection even if it was open before.
          sourceDatabase.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Four-argument form of CreateAndFillSelectedRootObjectTable. It passes false, so the selected
    /// roots are not appended to the table after the procedure's rows.
    /// </summary>
    public static bool CreateAndFillSelectedRootObjectTable(CDatabase Database, List<Guid> objects, DivisionModelTypeRevision modelTypesobjects, DataTable tempTable)
    {
      return CreateAndFillSelectedRootObjectTable(Database, objects, modelTypesobjects, tempTable, false);
    }

    /// <summary>
    /// Recreates a per-dependency ID table on the server and inserts the ObjectID of every row in
    /// tempTable. It returns true only when CreateTableOfIDs reported 0.
    /// </summary>
    public static bool CreateAndFillTempTable(long dependencyID, CDatabase Database, DataTable tempTable)
    {
      // Tables whose names start with the status table name are truncated and dropped first, so a
      // rerun for the same dependencyID starts from a new, empty table.
      DeleteDependencyTemporaryTable(dependencyID, Database);
      string statusTableName = Database.StatusDependencyTableName(dependencyID);
      // 0 counts as success here. CreateTableOfIDs returns 1 when it caught an exception, and then
      // nothing is inserted.
      int ret = CreateTableOfIDs(Database, statusTableName);

      if (ret == 0)
      {
        // The local table gets the same name as the server table so the adapter's table mapping
        // below can find it.
        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(statusTableName);
        dataSet.Tables[statusTableName].Columns.Add("ObjectID", typeof(System.Guid));
        // Only the ObjectID column of tempTable is copied. A null tempTable, or one without that
        // column, throws to the caller, since this method has no catch.
        foreach (DataRow dr in tempTable.Rows)
        {
          dataSet.Tables[statusTableName].Rows.Add(new object[] { dr["ObjectID"] });
        }
        SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
        // The mapping ties the adapter's default source name "Table" to the local table, which is
        // how Update finds the rows to send.
        da.TableMappings.Add("Table", statusTableName);
        da.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
        // ClearUpTableName strips one pair of outer brackets, and the INSERT then wraps the name
        // in [dbo].[...] itself.
        da.InsertCommand.CommandText = "INSERT INTO " +
                                       "[dbo].[" + ClearUpTableName(statusTableName) + "] " +
                                       "([ObjectID]) " +
                                       "VALUES (@ObjectID)";
        // The parameter takes its value from each row's ObjectID column at DataRowVersion.Current.
        da.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, String.Empty, String.Empty, String.Empty));

        // Every row was added through Rows.Add and is in the Added state, so Update runs the
        // INSERT once per row.
        da.Update(dataSet);
        dataSet.Clear();
        dataSet = null;
      }
      // The boolean result mirrors the status from table creation; insert failures throw rather
      // than change it.
      return (ret == 0);
    }

    /// <summary>
    /// Fills globalTempTable, or the shared Database.TempTORFlagTable, with the rows
    /// dbo.tempTabModelObject_Fill returns for a project. Two tables go in: the selected root
    /// objects, and one row per division revision. The method returns false only after a caught
    /// failure.
    /// </summary>
    public static bool CreateAndFillSelectedRootObjectTable(CDatabase Database, List<Guid> objects, DivisionModelTypeRevision modelTypesobjects, DataTable globalTempTable, bool bAddListGUIDStoTable)
    {
      // Try to get table
      if (globalTempTable == null)
      {
          // The shared table is the same one GetAllChildElementsUDT and
          // InitializeTopologyHierarchy fall back to, so filling it here changes what those calls
          // send.
          globalTempTable = Database.TempTORFlagTable;
      }
      // The table is cleared before the try, so a failing call also leaves it empty. A call with
      // no objects, or with no revision data, returns true with an empty table.
      globalTempTable.Clear();
      try
      {
        // Connect is unconditional and paired with Disconnect on both exits, whether or not the
        // connection was open before.
        Database.Connect();

        if (objects != null && objects.Count > 0 && modelTypesobjects != null)
        {
          // get empty dataset from lorflag udt table 
          CDatabase.BaseDataSetForTempSet topResults = Database.GetEmptyDataTablefromUDT("dbo.GetEmptyTempLORFlagUDT");
          // The empty table comes from the server, so its columns follow the table type, and the
          // rows added next follow that column order.
          DataTable topTable = topResults.DataSet.Tables[0];

          // fill datatable with root element 
          foreach (Guid top in objects)
          {
            // Each selected root becomes one row: the root ID, Guid.Empty and three zeros.
            topTable.Rows.Add(new object[]{ top, Guid.Empty, 0, 0, 0 });
          }

          // get empty dataset from divisonmodeltypeRevision udt table 
          CDatabase.BaseDataSetForTempSet revResults = Database.GetEmptyDataTablefromUDT("dbo.GetEmptytempDivisionModelTypeRevisionUDT");
          // A second empty table from the server defines the columns for the revision rows.
          DataTable dimTable = revResults.DataSet.Tables[0];

          // fill datatable with divisions(#linked revision table, schemas...)
          int index = 1;
          // index numbers the revision rows from 1 in list order, so three revisions get 1, 2 and
          // 3.
          foreach (RevisionForDivision rev in modelTypesobjects.RevisionSchemaList)
          {
            string revSchema = rev.RevisionActual;
            Guid revSchemaID = rev.RevisionActualID;
            string comapareRevSchema = rev.RevisionForCompare;
            Guid comapareRevSchemaID = rev.RevisionForCompareID;
            // The element type is looked up per revision through ElementTypeMediator, and its
            // Type_Id_String fills the third column.
            CAttribType eltyp = Database.ElementTypeMediator.GetAttribElementType(rev.ModelTypeID);
            // The eight values follow the type's column order: division, model type, type string,
            // then the actual and compare revision ID and schema pairs, then the running index.
            dimTable.Rows.Add(new object[] {rev.DivisionID, rev.ModelTypeID, eltyp.Type_Id_String,
                    revSchemaID, revSchema, comapareRevSchemaID, comapareRevSchema, index++ } );
          }

          // call sp "tempTabModelObject_Fill" with parameters 
          SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

          da.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
          da.SelectCommand.CommandType = CommandType.StoredProcedure;
          da.SelectCommand.CommandText = "dbo.tempTabModelObject_Fill";
          da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@projectObjectID", SqlDbType.UniqueIdentifier, modelTypesobjects.ProjectID));
          da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@TopologyItems", SqlDbType.Structured, topTable));
          // The TypeName values name the server table types that the two DataTables must match.
          da.SelectCommand.Parameters["@TopologyItems"].TypeName = "dbo.tempTORFlag";
          da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@DivisioModelTypes", SqlDbType.Structured, dimTable));
          da.SelectCommand.Parameters["@DivisioModelTypes"].TypeName = "dbo.tempDivisionModelTypeRevision";

          // add sp result to internal tempTORFlag 
          TIMStackFrame.WriteLine(da.SelectCommand.CommandText);
          // Fill appends the procedure's rows to globalTempTable, which was cleared at the start.
          da.Fill(globalTempTable);

          // With bAddListGUIDStoTable, the selected roots themselves are appended after the
          // procedure's rows, with a null second column and three zeros.
          if (bAddListGUIDStoTable)
          {
            foreach (Guid a in objects)
            {
              globalTempTable.Rows.Add(new object[] { a, null, 0, 0, 0 });
            }
          }
        }
        // Reached both when rows were filled and when the inputs were empty or null.
        Database.Disconnect();
        return true;
      }
      catch (Exception ex)
      {
        // Disconnect follows the report, and false tells the caller the table may be only partly
        // filled or empty.
        CDbTools.DelegateException(ex, "CreateAndFillSelectedRootObjectTable failed!");
        Database.Disconnect();
        return false;
      }
    }

    /// <summary>
    /// Looks up the actual and compare revision schema and ID for one division. The outputs start
    /// as "dbo" and Guid.Empty. The first RevisionSchemaList entry whose DivisionID equals divid
    /// overwrites all four, and the loop then stops. With no match the defaults remain.
    /// </summary>
    private static void ActualNameForRevision(Guid divid, DivisionModelTypeRevision modelTypesobjects, ref string revSchema, ref string comapareRevSchema, ref Guid revSchemaID, ref Guid comapareRevSchemaID)
    {
      //default rev is actual
      revSchema = "dbo";
      comapareRevSchema = "dbo";
      revSchemaID = Guid.Empty;
      comapareRevSchemaID = Guid.Empty;
      if (modelTypesobjects.RevisionSchemaList.Count > 0)
      {
        foreach (RevisionForDivision rev in modelTypesobjects.RevisionSchemaList)
        {
          if (divid == rev.DivisionID)
          {
            revSchema = rev.RevisionActual;
            comapareRevSchema = rev.RevisionForCompare;
            revSchemaID = rev.RevisionActualID;
            comapareRevSchemaID = rev.RevisionForCompareID;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Builds the dependency's status table name, strips outer brackets, and hands it to
    /// DeleteTemporaryTable as a name prefix.
    /// </summary>
    public static bool DeleteDependencyTemporaryTable(long dependencyID, CDatabase Database)
    {
      return DeleteTemporaryTable(Database, ClearUpTableName(Database.StatusDependencyTableName(dependencyID)));
    }

    /// <summary>
    /// Truncates and drops every dbo table whose name begins with TableName, using a server-side
    /// cursor. It returns true when the batch ran, and false after a failure passed to
    /// DelegateException.
    /// </summary>
    public static bool DeleteTemporaryTable(CDatabase Database, String TableName)
    {
      // Try to get table
      try
      {
        // Connect is unconditional and is paired with Disconnect on both the success and the
        // failure path.
        Database.Connect();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandTimeout = 3 * 60;
        // The batch walks a local read-only cursor over dbo.sysobjects entries that are tables
        // whose name is LIKE the prefix followed by %. For each one it runs TRUNCATE and then DROP
        // on [dbo].[name] through sp_executesql. Because the match uses LIKE, _ and % inside the
        // prefix act as wildcards, and a prefix T also matches a table named T2.
        command.CommandText = "BEGIN DECLARE @sqlstatement nvarchar(max) " +
          "DECLARE @tablename nvarchar(max) " +
          "DECLARE rowCursor CURSOR LOCAL FORWARD_ONLY READ_ONLY " +
          "FOR  " +
          "SELECT name\tFROM dbo.sysobjects WHERE OBJECTPROPERTY(id, N'IsTable') = 1 and name like @tableNamePrefix + '%' " +
          "OPEN rowCursor " +
          "FETCH NEXT FROM rowCursor INTO @tablename " +
          "WHILE @@FETCH_STATUS = 0 " +
          "BEGIN " +
          "SET @sqlstatement = N'TRUNCATE TABLE [dbo].[' + @tablename + '] ' " +
          "EXEC dbo.sp_executesql @sqlstatement " +
          "SET @sqlstatement = N'DROP TABLE [dbo].[' + @tablename + '] ' " +
          "EXEC dbo.sp_executesql @sqlstatement " +
          "FETCH NEXT FROM rowCursor INTO @tablename " +
          "END " +
          "CLOSE rowCursor " +
          "DEALLOCATE rowCursor END ";
        // The prefix is a parameter, so only the table names read from sysobjects are placed
        // inside the dynamic statements.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tableNamePrefix", SqlDbType.NVarChar, TableName ?? String.Empty));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        Database.Disconnect();
        return true;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "DeleteAllTemporaryTables failed!");
        Database.Disconnect();
        return false;
      }
    }

    /// <summary>
    /// Fills a navigator table by running dbo.InitializeNavigator3DforProjectUDT once per project
    /// and appending every result. It returns true when all calls ran.
    /// </summary>
    public static bool InitializeNavigator3DForProjects(CDatabase Database, List<Guid> projectIDs, DataTable tempTable)
    {
      // A null list returns false before the table is touched. An empty list clears the table and
      // returns true.
      if (projectIDs == null)
      {
        return false;
      }

      if (tempTable == null)
      {
          // The shared navigator table is also the default input of InitializeTopologyHierarchy,
          // which sends it to the server.
          tempTable = Database.TempNavigator3DTableForProject;
      }
      // Clearing happens before the try, so earlier rows are gone even if the calls below fail.
      tempTable.Clear();

      // Connect if not previously connected
      try
      {
        Database.Connect();

        if (projectIDs != null && projectIDs.Count > 0)
        {
          SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

          da.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
          da.SelectCommand.CommandType = CommandType.StoredProcedure;
          da.SelectCommand.CommandText = "dbo.InitializeNavigator3DforProjectUDT";
          // The parameter is added once with Guid.Empty, and only its value changes for each
          // project.
          da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, Guid.Empty));

          // parameter for every ProjectID
          foreach (System.Guid projectID in projectIDs)
          {
            da.SelectCommand.Parameters["@projectID"].Value = projectID;

            TIMStackFrame.WriteLine(da.SelectCommand.CommandText);
            // Fill appends, so rows for all projects accumulate in tempTable. Three projects give
            // three calls and one table holding all their rows.
            da.Fill(tempTable);
          }
        }
        Database.Disconnect();
        return true;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializeNavigator3DforProjectUDT failed!");
        // On failure Database.Abort is called, and false is returned.
        Database.Abort();
        return false;
      }

    }

    /// <summary>
    /// Runs dbo.InitializeNavigator3D for a named temporary table. bJustPerform true means the
    /// caller manages the connection, so neither Connect nor Disconnect is called on success. On
    /// failure Disconnect runs in either case.
    /// </summary>
    public static bool InitializeNavigator3D(CDatabase Database, bool bJustPerform, String tempTableName)
    {
      try
      {
        if (bJustPerform == false)
        {
          // Connect if not previously connected
          Database.Connect();
        }
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 3 * 60;
        command.CommandText = "dbo.InitializeNavigator3D";
        // The table name is passed as a string with one pair of outer brackets removed.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTableName", SqlDbType.NVarChar, ClearUpTableName(tempTableName)));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (bJustPerform == false)
        {
          // Disconnect if not previously connected
          Database.Disconnect();
        }
      }
      catch (Exception ex)
      {
        // The failure is reported, the connection is closed regardless of bJustPerform, and false
        // is returned.
        CDbTools.DelegateException(ex, "DeleteAllTemporaryTables failed!");
        Database.Disconnect();
        return false;
      }
      return true;
    }

    /// <summary>
    /// Loads the children of an object, as the procedure name says without phase elements, into a
    /// CElementSet. The result is null on failure, and no connection handling happens here.
    /// </summary>
    public static CElementSet GetElementSetWithoutPhaseElement(CDatabase Database,
                                                               Guid ObjectID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetElementSetWithoutPhaseElement";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, ObjectID));

        CElementSet objectSet = new CElementSet(Database, command);
        objectSet.Populate();
        return objectSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetElementSetWithoutPhaseElement failed!");
        return null;
      }
    
    }

    /// <summary>
    /// Loads the elements tied to one drawing through dbo.GetFTElementSetForDrawing into a
    /// CElementSet. The result is null on failure.
    /// </summary>
    public static CElementSet GetFTElementSetForDrawing(CDatabase Database,
                                                        Guid drawingID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetFTElementSetForDrawing";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@drawingID", SqlDbType.UniqueIdentifier, drawingID));

        CElementSet objectSet = new CElementSet(Database, command);
        objectSet.Populate();
        return objectSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetFTElementSetForDrawing failed!");
        return null;
      }
    
    }

    /// <summary>
    /// Name-based form of the topology setup. It passes four table or view names, with outer
    /// brackets stripped, to dbo.InitializeTopologyHierarchy and returns the procedure's scalar as
    /// an int. The result is 1 after a failure, and no Connect or Disconnect is called here.
    /// </summary>
    public static int InitializeTopologyHierarchyAlt(CDatabase Database,
                                             string tempTableName,
                                             string tempNavigatorTableName,
                                             string sourceViewName,
                                             String topologyTableName)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.InitializeTopologyHierarchy";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTableName", SqlDbType.NVarChar, ClearUpTableName(tempTableName)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempNavigatorName", SqlDbType.NVarChar, ClearUpTableName(tempNavigatorTableName)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@viewName", SqlDbType.NVarChar, ClearUpTableName(sourceViewName)));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@topologyTableName", SqlDbType.NVarChar, ClearUpTableName(topologyTableName)));

        TIMStackFrame.WriteLine(command.CommandText);
        // The procedure's first column of the first row, converted by CDbTools.GetSafeInt, is
        // returned as the status.
        return CDbTools.GetSafeInt(command.ExecuteScalar());
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializeTopologyHierarchy failed!");
      }
      // Reached only after the catch, since the try block returns on success.
      return 1;
    }

    /// <summary>
    /// Table-based form of the topology setup. It sends the TORFlag and navigator tables as typed
    /// table-valued parameters to dbo.InitializeTopologyHierarchyUDT and fills topologyTable with
    /// the result. It returns 0 on success and 1 on failure.
    /// </summary>
    public static int InitializeTopologyHierarchy(CDatabase Database,
                                              DataTable tempTable,
                                              DataTable tempNavigatorTable,
                                              string sourceViewName,
                                              DataTable topologyTable)
    {
      // Each null table falls back to its shared counterpart on Database, the same tables
      // CreateAndFillSelectedRootObjectTable and InitializeNavigator3DForProjects fill.
      if (tempTable == null)
      {
          tempTable = Database.TempTORFlagTable;
      }
      if (tempNavigatorTable == null)
      {
          tempNavigatorTable = Database.TempNavigator3DTableForProject;
      }
      if (topologyTable == null)
      {
          topologyTable = Database.TempTopologyHierarchyTable;
      }
      // The output table is cleared before the try, so a failed call leaves it empty.
      topologyTable.Clear();

      // Connect if not previously connected
      try
      {
        Database.Connect();
        SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

        da.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
        da.SelectCommand.CommandType = CommandType.StoredProcedure;
        da.SelectCommand.CommandText = "dbo.InitializeTopologyHierarchyUDT";
        da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, tempTable));
        // The input tables must match [dbo].[tempTORFlag] and [dbo].[tempNavigator3D] column for
        // column.
        da.SelectCommand.Parameters["@tempTable"].TypeName = "[dbo].[tempTORFlag]";

        da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempNavigatorTable", SqlDbType.Structured, tempNavigatorTable));
        da.SelectCommand.Parameters["@tempNavigatorTable"].TypeName = "[dbo].[tempNavigator3D]";

        TIMStackFrame.WriteLine(da.SelectCommand.CommandText);
        // Fill adds the procedure's rows to the cleared output table.
        da.Fill(topologyTable);

        Database.Disconnect();
        // 0 signals success, the same convention as CreateTableOfIDs.
        return 0;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializeTopologyHierarchy failed!");
        return 1;
      }
    }

    /// <summary>
    /// Drops a table by name through dbo.DropExistingTable, connecting only if the connection was
    /// closed on entry. It returns the procedure's scalar as an int, or 1 after a failure.
    /// </summary>
    public static int DropExistingTable(CDatabase Database,
                                        string tableName)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DropExistingTable";
        // The name is sent with one pair of outer brackets removed, so "[T]" and "T" reach the
        // procedure the same way.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tableName", SqlDbType.NVarChar, ClearUpTableName(tableName)));

        TIMStackFrame.WriteLine(command.CommandText);
        // Returning from inside the try still runs the finally block, so a connection opened here
        // is closed after the scalar has been read.
        return CDbTools.GetSafeInt(command.ExecuteScalar());
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "DropExistingTable failed!");
      }
      finally
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      return 1;
    }

    /// <summary>
    /// Name-based assembler setup. It runs dbo.InitializePPAssembler with a project ID and a
    /// bracket-stripped table name and returns the scalar as an int, or 1 after a failure. No
    /// connection handling happens here.
    /// </summary>
    public static int InitializePPAssemblerAlt(CDatabase Database,
                                           System.Guid projectID,
                                           string tableName)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.InitializePPAssembler";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tableName", SqlDbType.NVarChar, ClearUpTableName(tableName)));

        TIMStackFrame.WriteLine(command.CommandText);
        return CDbTools.GetSafeInt(command.ExecuteScalar());
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializePPAssembler failed!");
      }
      return 1;
    }

    /// <summary>
    /// Fills tempTable with the rows dbo.InitializePPAssemblerUDT returns for a project. It returns
    /// 0 on success and 1 on failure.
    /// </summary>
    public static int InitializePPAssembler(CDatabase Database,
                                          System.Guid projectID,
                                          DataTable tempTable)
    {
      // The table is cleared before the try, so a null tempTable throws to the caller instead of
      // yielding 1.
      tempTable.Clear();

      // Connect if not previously connected
      try
      {
        // Connect is unconditional; Disconnect follows only on the success path.
        Database.Connect();
        SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

        da.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
        da.SelectCommand.CommandType = CommandType.StoredProcedure;
        da.SelectCommand.CommandText = "dbo.InitializePPAssemblerUDT";
        da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));

        TIMStackFrame.WriteLine(da.SelectCommand.CommandText);
        // Fill adds the procedure's rows to the cleared table.
        da.Fill(tempTable);

        Database.Disconnect();
        return 0;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializePPAssemblerUDT failed!");
      }
      return 1;
    }

    /// <summary>
    /// Same flow as InitializePPAssembler, against dbo.InitializePPMunitecUDT: it clears tempTable,
    /// fills it for the project, and returns 0 on success or 1 on failure.
    /// </summary>
    public static int InitializePPMunitec(CDatabase Database,
                                          System.Guid projectID,
                                          DataTable tempTable)
    {
      // A null table throws here, before the try.
      tempTable.Clear();

      // Connect if not previously connected
      try
      {
        Database.Connect();
        SqlDataAdapter da = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

        da.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
        da.SelectCommand.CommandType = CommandType.StoredProcedure;
        da.SelectCommand.CommandText = "dbo.InitializePPMunitecUDT";
        da.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@projectID", SqlDbType.UniqueIdentifier, projectID));

        TIMStackFrame.WriteLine(da.SelectCommand.CommandText);
        // The result rows go into the table that was cleared above.
        da.Fill(tempTable);

        Database.Disconnect();
        return 0;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "InitializePPAssembler failed!");
      }
      return 1;
    }

    /// <summary>
    /// Creates a table of object IDs with the given name.
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="tableName"></param>
    /// <returns>0 on success</returns>
    public static int CreateTableOfIDs(CDatabase Database,
                                       string tableName)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        // The command runs on the connection state captured above; the finally block closes it
        // only if this method opened it.
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CreateTableOfIDs";
        // Outer brackets are stripped so the procedure receives the bare name.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tableName", SqlDbType.NVarChar, ClearUpTableName(tableName)));

        TIMStackFrame.WriteLine(command.CommandText);
        // Returning inside the try still runs the finally block. After an exception, 1 is returned
        // instead.
        return CDbTools.GetSafeInt(command.ExecuteScalar());
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "CreateTableOfIDs failed!");
      }
      finally
      {
        // Disconnect if not previously connected
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      return 1;
    }

    #endregion

    #region production unit queries

    /// <summary>
    /// Loads planning-unit bed rows for one bed from a start date through
    /// dbo.tortetra_proc_loadPlanningUnitBedBedByStartDate. The result is a CPlanningUnitBedBedSet,
    /// or null on failure.
    /// </summary>
    public static CPlanningUnitBedBedSet GetPlanningUnitBedBedSet(CDatabase Database, Guid bedID, DateTime date)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedBedByStartDate";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@bedID", SqlDbType.UniqueIdentifier, bedID));
        // The date is bound as SQL DateTime.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@date", SqlDbType.DateTime, date));
        CPlanningUnitBedBedSet planningUnitBedBedSet = new CPlanningUnitBedBedSet(Database, command);
        planningUnitBedBedSet.Populate();
        return planningUnitBedBedSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetPlanningUnitBedBedSet failed!");
        return null;
      }
    }

    /// <summary>
    /// Overload with only a date. It runs dbo.tortetra_proc_loadPlanningUnitBedByStartDate for all
    /// beds, returns the same set type, and gives null on failure.
    /// </summary>
    public static CPlanningUnitBedBedSet GetPlanningUnitBedBedSet(CDatabase Database, DateTime date)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedByStartDate";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@date", SqlDbType.DateTime, date));
        CPlanningUnitBedBedSet planningUnitSet = new CPlanningUnitBedBedSet(Database, command);
        planningUnitSet.Populate();
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetPlanningUnitBedSet failed!");
        return null;
      }
    }

    /// <summary>
    /// Overload with only an ID. The Guid parameter selects this form rather than the one taking a
    /// DateTime. It loads by PlanningUnitBedID and returns null on failure.
    /// </summary>
    public static CPlanningUnitBedBedSet GetPlanningUnitBedBedSet(CDatabase Database, Guid PlanningUnitBedID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedBedByPlanningUnitBedID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitBedID", SqlDbType.UniqueIdentifier, PlanningUnitBedID));
        CPlanningUnitBedBedSet planningUnitSet = new CPlanningUnitBedBedSet(Database, command);
        planningUnitSet.Populate();
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetPlanningUnitBedBedSet failed!");
        return null;
      }
    }

    /// <summary>
    /// Returns the highest planning-unit bed number from dbo.tortetra_proc_getMaxPlanningUnitBedNr
    /// as an int.
    /// </summary>
    public static int GetPlanningUnitBedMaxNr(CDatabase Database)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.tortetra_proc_getMaxPlanningUnitBedNr";
        // Only a Closed connection is opened here, directly on SqlConnection rather than through
        // Database.Connect. This method does not close it again, so the connection stays open for
        // the caller.
        if (Database.SqlConnection.State == ConnectionState.Closed)
          Database.SqlConnection.Open();
        TIMStackFrame.WriteLine(command.CommandText);
        object result = command.ExecuteScalar();
        // The scalar is converted by CDbTools.GetSafeInt before it is returned.
        return CDbTools.GetSafeInt(result);
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetPlanningUnitBedMaxNr failed!");
        // 0 is returned on failure as well.
        return 0;
      }
    }

    /// <summary>
    /// Löscht eine Fertigungsgruppe aus der DB
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="PlanningUnitBedID"></param>
    public static void DeletePlanningUnitBed(CDatabase Database, System.Guid PlanningUnitBedID)
    {
      // Runs without a transaction or any connection handling of its own, with an 1800-second
      // timeout. Failures are handed to DelegateException and not returned.
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_DeletePlanningUnitBed";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitBedID", SqlDbType.UniqueIdentifier, PlanningUnitBedID));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Deleting production unit failed!");
      }
    }
    
    /// <summary>
    /// Löscht die temporären Fertigungsgruppen aus der DB für den aktuellen Benutzer
    /// </summary>
    /// <param name="Database"></param>
    public static void DeleteTempPlanningUnitBeds(CDatabase Database)
    {
      // The procedure takes no parameters, so which temporary rows it deletes is decided inside
      // the procedure.
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.tortetra_proc_deleteTempPlanningUnitBeds";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "DeleteTempPlanningUnitBed failed!");
      }
    }

    /// <summary>
    /// Deletes the conditions attached to one element through
    /// dbo.tortetra_proc_deleteElementConditions, with an 1800-second timeout. Failures are
    /// reported and not returned.
    /// </summary>
    public static void DeleteElementConditions(CDatabase Database, Guid elementID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        // The parameter is added before CommandText is set; for a stored procedure, only both
        // being set before execution matters.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, elementID));
        command.CommandText = "dbo.tortetra_proc_deleteElementConditions";
        command.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "DeleteElementConditions failed!");
      }
    }

    /// <summary>
    /// Loads every state condition for the current mandant, Database.CurrentTIMMandant, as a
    /// CRelationSet. The result is null on failure.
    /// </summary>
    public static CRelationSet GetAllStateConditions(CDatabase Database)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_GetAllStateConditions";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));
        CRelationSet planningUnitSet = new CRelationSet(Database, command);
        planningUnitSet.Populate();
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllStateConditions failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads the action relations of one S-function, scoped to the current mandant, as a
    /// CRelationSet. The result is null on failure.
    /// </summary>
    public static CRelationSet GetAllSFunctionActionRelations(CDatabase Database, Guid sfunctionID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_GetAllSFunctionActionRelations";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@SFunctionID", SqlDbType.UniqueIdentifier, sfunctionID));
        CRelationSet planningUnitSet = new CRelationSet(Database, command);
        planningUnitSet.Populate();
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllStateConditions failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads all S-functions of the current mandant as a CObjectSet. The result is null on failure.
    /// </summary>
    public static CObjectSet GetAllSFunctions(CDatabase Database)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.tortetra_proc_GetAllSFunctions";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));
        CObjectSet planningUnitSet = new CObjectSet(Database, command);
        planningUnitSet.Populate();
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllStateConditions failed!");
        return null;
      }
    }

    /// <summary>
    /// Deletes all action conditions of the current mandant. It calls Database.Connect and leaves
    /// the connection in whatever state that produces. Failures are reported and not returned.
    /// </summary>
    public static void DeleteAllActionConditions(CDatabase Database)
    {
      try
      {
        Database.Connect();
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));
        command.CommandText = "dbo.tortetra_proc_deleteAllActionConditions";
        command.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "DeleteAllConditions failed!");
      }
    }

    /// <summary>
    /// Löscht eine temporäre Fertigungsgruppe aus der DB
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="id"></param>
    public static void DeleteTempPlanningUnitBed(CDatabase Database, System.Guid id)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      // The procedure runs on the state captured above; Disconnect on either path happens only
      // when this method opened the connection.
      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 180;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_deleteTempPlanningUnitBed";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ID", SqlDbType.UniqueIdentifier, id));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception ex)
      {
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        // Disconnect comes before DelegateException, so the connection is already closed when the
        // failure is reported.
        CDbTools.DelegateException(ex, "DeleteTempPlanningUnitBed failed!");
      }
    }
    
    /// <summary>
    /// Löscht einen PlanningUnitBedElement aus der DB
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="PlanningUnitBedElementID"></param>
    public static void DeletePlanningUnitBedElement(CDatabase Database, System.Guid PlanningUnitBedElementID)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      // Same connect-if-needed pattern as DeleteTempPlanningUnitBed, with an 1800-second timeout
      // for the element delete.
      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_DeletePlanningUnitBedElement";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitBedElementID", SqlDbType.UniqueIdentifier, PlanningUnitBedElementID));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception ex)
      {
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        // The connection opened here is closed before the failure is reported.
        CDbTools.DelegateException(ex, "Deleting production unit element failed!");
      }
    }

    #endregion

    #region Functions for Private Inquiry List

    /// <summary>
    /// Returns a production list element with picture for the given element ID.
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="elementID"></param>
    public static CPLAElementWithPicture GetPLAElementWithPicture(CDatabase Database,
                                                                  Guid elementID)
    {
      // The command gets an 1800-second timeout and no connection handling of its own.
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPLAElementPictureByElementID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, elementID));

        CPLAElementWithPictureSet planningUnitBedElementSet = new CPLAElementWithPictureSet(Database, command);
        planningUnitBedElementSet.Populate();
        // Only the first row is returned; further rows are dropped, and an empty set gives null.
        if (planningUnitBedElementSet.Count > 0)
          return planningUnitBedElementSet[0];
        else
          return null;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading PLA element with picture failed!");
        // null covers both "no such element" and a caught failure.
        return null;
      }
    
    }

    /// <summary>
    /// Loads a production unit element for an element ID
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="elementID"></param>
    /// <returns></returns>
    public static CPlanningUnitBedElementElement GetPlanningUnitBedElementElementByElementID(CDatabase Database, Guid elementID)
    {
      try
      {
        // Runs the same procedure as the two set-returning methods below but keeps only one row.
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedElementsObjByObjID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, elementID));

        CPlanningUnitBedElementElementSet planningUnitBedElementSet = new CPlanningUnitBedElementElementSet(Database, command);
        planningUnitBedElementSet.Populate();
        // The first row wins; with none, null is returned.
        if (planningUnitBedElementSet.Count > 0)
          return planningUnitBedElementSet[0];
        else
          return null;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads a set of production unit elements for an element ID
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="elementID"></param>
    /// <returns></returns>
    public static CPlanningUnitBedElementElementSet GetPlanningUnitBedElementElementSetByElementID(CDatabase Database, Guid elementID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedElementsObjByObjID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, elementID));

        CPlanningUnitBedElementElementSet planningUnitBedElementSet = new CPlanningUnitBedElementElementSet(Database, command);
        planningUnitBedElementSet.Populate();
        // The whole set is returned, including an empty one, so null means only that a failure was
        // caught.
        return planningUnitBedElementSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    /// <summary>
    /// Runs the same procedure with the same parameter as
    /// GetPlanningUnitBedElementElementSetByElementID and returns the whole set, or null on
    /// failure.
    /// </summary>
    public static CPlanningUnitBedElementElementSet GetPlanningUnitBedElementsElementByElementID(CDatabase Database, Guid elementID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedElementsObjByObjID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@elementID", SqlDbType.UniqueIdentifier, elementID));

        CPlanningUnitBedElementElementSet planningUnitBedElementSet = new CPlanningUnitBedElementElementSet(Database, command);
        planningUnitBedElementSet.Populate();
        return planningUnitBedElementSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads a production unit element for a production unit element ID
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="PlanningUnitBedElementID"></param>
    /// <returns></returns>
    public static CPlanningUnitBedElement GetPlanningUnitBedElementByPlanningUnitBedElementID(CDatabase Database, Guid PlanningUnitBedElementID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedElementByPlanningUnitBedElementID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitBedElementID", SqlDbType.UniqueIdentifier, PlanningUnitBedElementID));

        CPlanningUnitBedElementSet planningUnitBedElementSet = new CPlanningUnitBedElementSet(Database, command);
        planningUnitBedElementSet.Populate();
        // An empty set gives null; otherwise the first element is returned.
        if (planningUnitBedElementSet.Count > 0)
          return planningUnitBedElementSet[0];
        else
          return null;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads planning-unit elements for one element and one planning unit. It returns null both for
    /// an empty result and for a failure, never an empty set.
    /// </summary>
    public static CPlanningUnitElementSet GetPlanningUnitElementBy_ObjID_PuID(CDatabase Database, Guid elementID, Guid PlanningUnitBedID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitElementBy_ElementID_PuID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ElementID", SqlDbType.UniqueIdentifier, elementID));
        // The PlanningUnitBedID argument is bound to the procedure's @PlanningUnitID parameter.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitID", SqlDbType.UniqueIdentifier, PlanningUnitBedID));

        CPlanningUnitElementSet planningUnitSet = new CPlanningUnitElementSet(Database, command);
        planningUnitSet.Populate();

        // Count is checked after Populate, so the empty case is decided on the filled set.
        if (planningUnitSet.Count > 0)
        {
          return planningUnitSet;
        }
        else
          return null;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    /// <summary>
    /// Loads a production unit element for a production unit ID
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="PlanningUnitBedID"></param>
    /// <returns></returns>
    public static CPlanningUnitBedElementElementSet GetPlanningUnitBedElementElementByPlanningUnitBedID(CDatabase Database, Guid PlanningUnitBedID, bool leftJoin)
    {
      try
      {
        // leftJoin is sent as Int 1 or 0 rather than as Bit, matching the Int type of the
        // procedure parameter.
        int leftJoinPlanningUnitBeds = (leftJoin == true) ? 1 : 0;
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;

        command.CommandText = "dbo.tortetra_proc_loadPlanningUnitBedElementsObjByPlanningUnitBedID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@PlanningUnitBedID", SqlDbType.UniqueIdentifier, PlanningUnitBedID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@leftJoinPlanningUnitBeds", SqlDbType.Int, leftJoinPlanningUnitBeds));

        CPlanningUnitBedElementElementSet planningUnitSet = new CPlanningUnitBedElementElementSet(Database, command);
        planningUnitSet.Populate();
        // The set is returned even when empty; only a caught failure gives null.
        return planningUnitSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Loading production unit element production unit object failed!");
        return null;
      }
    }

    #endregion

    #region functions for checkin and checkout of  data
    /// <summary>
    /// Sends a list of object IDs with a user and application ID to dbo.LockUnlockObjects. It uses
    /// its own transaction only when none is open, and returns false after a caught failure, true
    /// otherwise.
    /// </summary>
    public static bool LockUnlockObjects(CDatabase Database, List<Guid> list, Guid CurrUserID, Guid CurrAppID)
    {
      // Null arguments throw before any transaction is started.
      if (Database == null || list == null)
      {
        throw new ArgumentNullException();
      }
      // The constant only names the DataTable inside the local DataSet; no server table of that
      // name is created.
      const String objectsTempTable = "TemporaryTableForObjectIDs";

      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      try
      {
        // A transaction started here is committed or aborted below; a caller's transaction is left
        // untouched on both paths.
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(objectsTempTable);
        dataSet.Tables[objectsTempTable].Columns.Add("ObjectID", typeof(System.Guid));

        // One row per ID in list order; an empty list sends an empty table.
        foreach (Guid objectID in list)
        {
          dataSet.Tables[objectsTempTable].Rows.Add(new object[] { objectID });
        }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.LockUnlockObjects";
        // This structured parameter is added without a TypeName.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, dataSet.Tables[objectsTempTable]));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, CurrUserID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, CurrAppID));

        command.ExecuteNonQuery();

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        // The failure is reported before the abort, and false follows.
        CDbTools.DelegateException(ex, "CheckObjectsPPLock failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Runs dbo.LockObjectWithChilds for a parent object and its children under its own transaction
    /// when none is open. Failures are reported and not returned.
    /// </summary>
    public static void LockObjectWithChilds(CDatabase Database, Guid objectID, Guid userID, Guid appID)
    {
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // Try to get table
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.LockObjectWithChilds";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));
        // Added parameters
        if (userID == Guid.Empty)
        {
          command.Parameters.Add(CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, DBNull.Value));
        }
        else
        {
          command.Parameters.Add(CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, userID));
        }
        if (appID == Guid.Empty)
        {
          command.Parameters.Add(CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, DBNull.Value));
        }
        else
        {
          command.Parameters.Add(CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, appID));
        }
        TIMStackFrame.WriteLine(command.CommandText);
        // CommandText, the procedure name, was written to TIMStackFrame just before this call.
        command.ExecuteNonQuery();

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        // The failure is reported first, then an owned transaction is aborted.
        CDbTools.DelegateException(ex, "LockObjectWithChilds failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
    }

    /// <summary>
    /// Runs dbo.UnlockObjectWithChilds for a parent and its children. Unlike LockObjectWithChilds,
    /// it rejects an empty userID or appID with ArgumentNullException instead of sending NULL.
    /// </summary>
    public static void UnlockObjectWithChilds(CDatabase Database, Guid objectID, Guid userID, Guid appID)
    {
      if (Database == null || userID == Guid.Empty || appID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // Try to get table
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.UnlockObjectWithChilds";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, userID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, appID));

        // Runs inside the transaction chosen above; commit or abort follows only when this method
        // began it.
        command.ExecuteNonQuery();

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "UnlockObjectWithChilds failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
    }

    /// <summary>
    /// Asks dbo.CheckPPLock whether a parent object is locked for someone other than the current
    /// user and application. It returns a PPLockException describing the holder, or null when the
    /// return status is 0 or the check failed.
    /// </summary>
    public static PPLockException CheckPPLock(CDatabase Database, Guid objectID, Guid CurrUserID, Guid CurrAppID)
    {
      PPLockException resultValue = null;

      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // Try to get table
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CheckPPLock";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, objectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@CurrUserID", SqlDbType.UniqueIdentifier, CurrUserID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@CurrAppID", SqlDbType.UniqueIdentifier, CurrAppID));

        // Added parameters
        IDbDataParameter userParam = CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, Guid.Empty);
        // @userID and @appID go in as Guid.Empty and come back holding whatever the procedure
        // writes.
        userParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(userParam);
        IDbDataParameter appParam = CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, Guid.Empty);
        appParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(appParam);
        IDbDataParameter retParam = CDbConnection.NewSqlParameter("@retValue", SqlDbType.Int);
        // ReturnValue captures the procedure's RETURN status; a nonzero value makes the method
        // build a PPLockException from the two outputs.
        retParam.Direction = ParameterDirection.ReturnValue;
        command.Parameters.Add(retParam);

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }

        // The outputs are read after the commit, since the values stay on the parameter objects.
        // With a return status of 0, null is returned.
        if ((int)retParam.Value != 0)
        {
          // The exception object is returned, not thrown, and the caller decides what to do with
          // it.
          resultValue = new PPLockException(Database, objectID, (Guid)userParam.Value, (Guid)appParam.Value);
        }
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "CheckPPLock failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
      // null covers both a status of 0 and a caught failure.
      return resultValue;
    }

    /// <summary>
    /// Single-object form: wraps the ID in a one-element list and defers to CheckObjectsPPLock.
    /// </summary>
    public static PPLockException CheckObjectPPLock(CDatabase Database, Guid objectID, Guid CurrUserID, Guid CurrAppID)
    {
      return CheckObjectsPPLock(Database, new List<Guid>(){ objectID }, CurrUserID, CurrAppID);
    }

    /// <summary>
    /// Checks a list of object IDs against dbo.CheckObjectsPPLock. A nonzero return status yields a
    /// PPLockException for the object the procedure names, together with its user and application.
    /// </summary>
    public static PPLockException CheckObjectsPPLock(CDatabase Database, List<Guid> list, Guid CurrUserID, Guid CurrAppID)
    {
      PPLockException resultValue = null;
      // The constant only names the local DataTable sent as the structured parameter.
      const String objectsTempTable = "TemporaryTableForObjectIDs";

      if (Database == null || list == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // Try to get table
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(objectsTempTable);
        dataSet.Tables[objectsTempTable].Columns.Add("ObjectID", typeof(System.Guid));

        foreach (Guid objectID in list)
        {
          dataSet.Tables[objectsTempTable].Rows.Add(new object[] { objectID });
        }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CheckObjectsPPLock";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, dataSet.Tables[objectsTempTable]));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@CurrUserID", SqlDbType.UniqueIdentifier, CurrUserID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@CurrAppID", SqlDbType.UniqueIdentifier, CurrAppID));

        // Added parameters
        IDbDataParameter userParam = CDbConnection.NewSqlParameter("@userID", SqlDbType.UniqueIdentifier, Guid.Empty);
        userParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(userParam);
        IDbDataParameter appParam = CDbConnection.NewSqlParameter("@appID", SqlDbType.UniqueIdentifier, Guid.Empty);
        appParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(appParam);
        // @checkedObjectID comes back with the object the procedure reports, and that object, not
        // an input ID, goes into the PPLockException.
        IDbDataParameter objectParam = CDbConnection.NewSqlParameter("@checkedObjectID", SqlDbType.UniqueIdentifier, Guid.Empty);
        objectParam.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(objectParam);
        IDbDataParameter retParam = CDbConnection.NewSqlParameter("@retValue", SqlDbType.Int);
        retParam.Direction = ParameterDirection.ReturnValue;
        command.Parameters.Add(retParam);

        command.ExecuteNonQuery();

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }

        // Outputs are read after commit; a status of 0 leaves the result null.
        if ((int)retParam.Value != 0)
        {
          resultValue = new PPLockException(Database, (Guid)objectParam.Value, (Guid)userParam.Value, (Guid)appParam.Value);
        }
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "CheckObjectsPPLock failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
      // null covers both "no conflict" and a caught failure.
      return resultValue;
    }
    #endregion


    /// <summary>
    /// Instance method, unlike the rest of this class. It inserts one row into tabAttribXMLAttrib
    /// with a new ID, the object ID, a file name and the XML content read from xmlReader, inside
    /// its own transaction when none is open. Failures are reported and not returned.
    /// </summary>
    public void insertAttribXMLAttrib(CDatabase Database, Guid objectID, String fileName, XmlTextReader xmlReader)
    {
      // Try to error
      bool autoManageTransaction = true;
      try
      {
        if (Database.Transaction != null)
        {
          autoManageTransaction = false;
        }
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandText = "Insert into tabAttribXMLAttrib(AttribXMLAttribID, ObjectID, XMLFileName, XMLFile) VALUES (@AttribXMLAttribID, @ObjectID, @XMLFileName, @XMLFile)";
        // A new GUID per call becomes AttribXMLAttribID, so repeated calls for the same object
        // insert separate rows.
        Guid attribXMLAttribID = Guid.NewGuid();
        command.Parameters.Add(CDbConnection.NewSqlParameter("@AttribXMLAttribID", SqlDbType.UniqueIdentifier, attribXMLAttribID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, objectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@XMLFileName", SqlDbType.NVarChar, fileName));
        // The XmlTextReader itself is the value of the Xml parameter.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@XMLFile", SqlDbType.Xml, xmlReader));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        // Commit if not previously opened
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        // Only a transaction begun here is aborted; the report follows.
        if (autoManageTransaction == true)
        { Database.Abort(); }
        CDbTools.DelegateException(ex, "Insert AttribXML failed!");
      }
    }

    // TORTETRA_PROC_getMatCodeMaterialPropValue
    public bool getMatCodeMaterialPropValue(CDatabase Database, Guid MatCodeID, Guid MatPropID, ref string propValue)
    {
      // propValue is reset first, so every return path leaves a defined value. Empty IDs return
      // false without any database work.
      propValue = "";
      if (Guid.Empty == MatCodeID || Guid.Empty == MatPropID)
        return false;
      // Try to error
      bool autoManageTransaction = true;
      try
      {
        // Instance method with the same transaction rule as the static methods: begin, commit and
        // abort only when no transaction is open.
        if (Database.Transaction != null)
        {
          autoManageTransaction = false;
        }
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.tortetra_proc_get_MatCodeMaterialPropValue";
        // The value is looked up within the current mandant, together with the material code and
        // property.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@mandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MatCodeID", SqlDbType.UniqueIdentifier, MatCodeID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@MatPropID", SqlDbType.UniqueIdentifier, MatPropID));
        // Size 255 is set on the output, which SqlClient needs for a variable-length output
        // parameter.
        SqlParameter output = new SqlParameter("@MatValue", SqlDbType.VarChar, 255);
        output.Direction = ParameterDirection.Output;
        command.Parameters.Add(output);

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        // Commit if not previously opened
        if (autoManageTransaction == true)
        { Database.Commit(); }
        // A NULL output leaves propValue empty, and the method still returns true.
        if (output.Value != DBNull.Value)
        {
            propValue = Convert.ToString(output.Value);
        }
        return true;
      }
      catch (Exception ex)
      {
        if (autoManageTransaction == true)
        { Database.Abort(); }
        CDbTools.DelegateException(ex, "getMatCodeMaterialPropValue!");
      }
      // Reached only after the catch has aborted an owned transaction and reported the failure.
      return false;
    }
    //----------------------------------------------------------------------------------------
    
    internal static string ClearUpTableName(string tableName)
    {
      // Strips exactly one pair of outer brackets: "[abc]" gives "abc", "[[abc]]" gives "[abc]",
      // and "abc" or "[abc" stay unchanged. A null name throws at StartsWith.
      if (tableName.StartsWith("[") && tableName.EndsWith("]"))
      {
        return tableName.Substring(1, tableName.Length - 2);
      }
      return tableName;
    }

    /// <summary>
    /// Escapes a name for use inside square brackets.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal static string QuoteIdentifier(string name)
    {
      // Doubling each ] lets the name sit inside [ ], so "a]b" becomes "a]]b". Opening brackets
      // need no escape, and null becomes an empty string.
      return (name ?? String.Empty).Replace("]", "]]");
    }

    /// <summary>
    /// Change the Databaseowner to current user.
    /// </summary>
    /// <param name="Database"></param>
    /// <returns></returns>
    public static bool AlterAuthorizationOnDatabase(CDatabase Database)
    {
      // Try to execute
      bool retvalue = false;
      // Connect is unconditional and is paired with Disconnect on both paths.
      try
      {
        Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // Neither the database nor the account can be a parameter in ALTER AUTHORIZATION, so both
        // are escaped with QuoteIdentifier and bracketed. The account comes from
        // Database.Session.CurrentUser.
        command.CommandText = "ALTER AUTHORIZATION ON DATABASE::[" + QuoteIdentifier(Database.DatabaseName) + "] TO [" + QuoteIdentifier(Database.Session.CurrentUser.Account) + "]";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        Database.Disconnect();
        retvalue = true;
      }
      catch (Exception ex)
      {
        Database.Disconnect();
        // The exception's own message is passed on as the text; false is returned afterwards.
        CDbTools.DelegateException(ex, ex.Message);
      }
      return retvalue;
    }

    /// <summary>
    /// Set the database option TRUSTWORTHY on.
    /// </summary>
    /// <param name="Database"></param>
    /// <returns></returns>
    public static bool SetTrustworthyOnDatabase(CDatabase Database)
    {
      // Try to execute
      bool retvalue = false;
      try
      {
        Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // The database name is escaped and bracketed the same way as in
        // AlterAuthorizationOnDatabase.
        command.CommandText = "ALTER DATABASE [" + QuoteIdentifier(Database.DatabaseName) + "] SET TRUSTWORTHY ON";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        Database.Disconnect();
        retvalue = true;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, ex.Message);
        // Disconnect follows the report here, the reverse of the order in
        // AlterAuthorizationOnDatabase.
        Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Runs dbo.CalculateStackLayerForStackElements for one stack with a 180-second timeout. It
    /// connects and disconnects unconditionally and returns true when the call ran.
    /// </summary>
    public static bool CalculateStackLayerForStackElements(CDatabase Database, Guid stackID)
    {
      // Try to execute
      bool retvalue = false;
      try
      {
        Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 180;
        command.CommandText = "dbo.CalculateStackLayerForStackElements";
        // The stack ID is bound to @stack.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@stack", SqlDbType.UniqueIdentifier, stackID));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        Database.Disconnect();
        retvalue = true;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "CalculateStackLayerForStackElements failed!");
        Database.Disconnect();
      }
      return retvalue;
    }

      /// <summary>
      /// Writes one import or export log entry through dbo.Fill_tabLogDormerioImportExport under
      /// its own transaction when none is open. Failures are reported and not returned.
      /// </summary>
      public static void Fill_tabLogDormerioImportExport(CDatabase Database, String type, Guid projectD, 
      String ProjectName, String DrawingNumbers)
    {
      // Check if parameters are provided
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // Try to get table
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.Fill_tabLogDormerioImportExport";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@Type", SqlDbType.NVarChar, type));
        // The projectD argument is bound to @ProjectID; the other three values are passed as
        // NVarChar as given.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ProjectID", SqlDbType.UniqueIdentifier, projectD));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ProjectName", SqlDbType.NVarChar, ProjectName));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@DrawingNumbers", SqlDbType.NVarChar, DrawingNumbers));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        // Commit if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "Fill_tabLogDormerioImportExport failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
    }

    /// <summary>
    /// Returns the division model type revisions of the given project.
    /// </summary>
    /// <param name="Database"></param>
    /// <param name="projectD"></param>
    public static CAttribRevisionSet GetProjectDivisionModelTypesRevision(CDatabase Database, Guid projectD)
    {
      // Check if parameters are provided
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }

      // If Populate throws, retObject has already been assigned, so after the catch the set object
      // is still returned rather than null.
      CAttribRevisionSet retObject = null;
      // Try to get table
      try
      {
        // The query runs inside a transaction begun here when none is open, and it is committed
        // right after Populate.
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetProjectDivisionModelTypesRevision";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ProjectID", SqlDbType.UniqueIdentifier, projectD));

        TIMStackFrame.WriteLine(command.CommandText);
        retObject = new CAttribRevisionSet(Database, command);
        retObject.Populate();

        // Commit if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetProjectDivisionModelTypesRevision failed!");
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
      return retObject;
    }
    
    /// <summary>
    /// Closes other connections to this database for the current user's login through
    /// dbo.CloseConnections_Hostname, unless the server host is this machine. It returns true when
    /// the call ran or was skipped, and false after a failure.
    /// </summary>
    public static bool CloseConnections_Hostname(CDatabase Database)
    {
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      // The host part is the text before the first backslash: "HOST\INST" gives "HOST", and a name
      // without a backslash is used whole.
      String servernametmp = Database.ServerName.IndexOf("\\") != -1 ? Database.ServerName.Substring(0, Database.ServerName.IndexOf("\\")) : Database.ServerName;
      bool retvalue = false;

      // Check the servername if it's the same as the localmachine compare with an empty dataset
      if (servernametmp.ToLower() == Environment.MachineName.ToLower())
      {
        // When the host equals Environment.MachineName after ToLower on both, nothing runs and
        // true is returned.
        retvalue = true;
      }
      else
      {
        // Try to close
        try
        {
            if (disconnectOnExit == true)
            { Database.Connect(); }

            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "dbo.CloseConnections_Hostname";
            command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, Database.DatabaseName));
            command.Parameters.Add(CDbConnection.NewSqlParameter("@loginame", SqlDbType.NVarChar, Database.Session.CurrentUser.Account));
            // The host name sent is the trimmed server host, not this machine's name.
            command.Parameters.Add(CDbConnection.NewSqlParameter("@hostname", SqlDbType.NVarChar, servernametmp));

            TIMStackFrame.WriteLine(command.CommandText);
            command.ExecuteNonQuery();

            if (disconnectOnExit == true)
            { Database.Disconnect(); }

            retvalue = true;
        }
        catch (Exception )
        {
            if (disconnectOnExit == true)
            { Database.Disconnect(); }
        }
      }
      // False only when the procedure call failed; the exception is not reported.
      return retvalue;
    }

    /// <summary>
    /// Kills every session of a login in this database by running a cursor batch from master. It
    /// returns true when the batch ran; failures are swallowed and give false.
    /// </summary>
    public static bool CloseLastConnections(CDatabase Database, String loginame)
    {
      // Try to close
      bool retvalue = false;
      // The name is saved before the try so the finally block can restore it. A null Database
      // throws here, outside the try.
      String databasename = Database.DatabaseName;
      try
      {
        // The original name is kept for @dbname. The object is then pointed at master, so the KILL
        // loop does not run inside the target database; the name is restored afterwards.
        Database.DatabaseName = "master";      
        // Connect to database
        Database.Connect();

        // Create Command
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandTimeout = 3 * 60;
        // The batch reads session IDs from MASTER..sysprocesses for the saved database and the
        // given login, and issues KILL for each one through sp_executesql. The CAST to nvarchar(5)
        // holds session IDs of up to five digits.
        command.CommandText = 
            "BEGIN DECLARE @sqlstatement nvarchar(max) " +
            "DECLARE @sessionID int " +
            "DECLARE rowCursor CURSOR FAST_FORWARD " +
            "FOR  " +
            "SELECT spid\tFROM MASTER..sysprocesses WHERE DBId = DB_ID(@dbname) AND loginame = @loginame " +
            "OPEN rowCursor " +
            "FETCH NEXT FROM rowCursor INTO @sessionID " +
            "WHILE @@FETCH_STATUS = 0 " +
            "BEGIN " +
            "SET @sqlstatement = N'KILL ' + CAST(@sessionID AS nvarchar(5))" +
            "EXEC dbo.sp_executesql @sqlstatement " +
            "FETCH NEXT FROM rowCursor INTO @sessionID " +
            "END " +
            "CLOSE rowCursor " +
            "DEALLOCATE rowCursor END ";
        // The saved name, not "master", is what the batch matches against.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, databasename ?? String.Empty));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@loginame", SqlDbType.NVarChar, loginame ?? String.Empty));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        retvalue = true;
      }
      catch (Exception )
      {
      }
      finally
      {
        // Disconnect and the name restore run on every path, so the object points at its own
        // database again afterwards.
        Database.Disconnect();
        Database.DatabaseName = databasename;
      }

      // False after any failure; the exception is discarded.
      return retvalue;
    }

    public static int CountConnections_Hostname(CDatabase Database)
    {
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      // -1 is both the value sent in the output parameter and the result after a failure.
      int retvalue = -1;

      // Try to close
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CountConnections_Hostname";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, Database.DatabaseName));
        // The login comes from Database.Session.CurrentUser.Account.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@loginame", SqlDbType.NVarChar, Database.Session.CurrentUser.Account));
        IDbDataParameter par = CDbConnection.NewSqlParameter("@count_hostname", SqlDbType.Int, retvalue);
        par.Direction = ParameterDirection.Output;
        command.Parameters.Add(par);

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();
        // The output is read through CDbTools.GetSafeInt after execution.
        retvalue = CDbTools.GetSafeInt(par.Value);

        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      // -1 after a swallowed failure, otherwise the count the procedure reported.
      return retvalue;
    }

    /// <summary>
    /// Gets the material family ID of a material element.
    /// </summary>
    /// <param name="Database">CDatabase</param>
    /// <param name="materialElementID">materialElementID</param>
    /// <returns>The family ID or Guid.Empty</returns>
    public static Guid GetMaterialFamilyID(CDatabase Database, Guid materialElementID)
    {
      // An empty materialElementID throws ArgumentNullException just like a null Database.
      if (Database == null || materialElementID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      Guid retvalue = Guid.Empty;

      // Try to get family
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.tortetra_proc_GetMaterialFamilyIDByMaterialID";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@materialID", SqlDbType.UniqueIdentifier, materialElementID));
        IDbDataParameter par = CDbConnection.NewSqlParameter("@familyID", SqlDbType.UniqueIdentifier, retvalue);
        // InputOutput sends Guid.Empty in and reads the procedure's value back.
        par.Direction = ParameterDirection.InputOutput;
        command.Parameters.Add(par);

        command.ExecuteNonQuery();
        // A NULL family ID becomes Guid.Empty, the same value returned after a failure.
        if (par.Value != DBNull.Value)
        {
            retvalue = (Guid)par.Value;
        }
        else
        {
            retvalue = Guid.Empty;
        }

        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }
    
    /// <summary>
    /// Loads the subfamilies under one material family as a CViewMaterialElementSet. It connects
    /// only if needed and returns null on failure.
    /// </summary>
    public static CViewMaterialElementSet GetMaterialSubfamilySet(CDatabase Database,
                                                                 Guid materialFamilyID)
    {
      // An empty family ID throws ArgumentNullException before any connection is made.
      if (Database == null || materialFamilyID == System.Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      
      // Try to get subfamilyset
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.tortetra_proc_getSubFamilySet";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ParentID", SqlDbType.UniqueIdentifier, materialFamilyID));

        CViewMaterialElementSet viewMaterialSet = new CViewMaterialElementSet(Database, command);
        viewMaterialSet.Populate();
        // On success, a connection opened here is not closed by this method; only the failure path
        // disconnects.
        return viewMaterialSet;
      }
      catch (Exception)
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
        // null after any failure, which is not reported.
        return null;
      }
    }

    /// <summary>
    /// Runs dbo.tortetra_proc_DeleteMaterialDownTree from one root within the current mandant, with
    /// a thirty-minute timeout. Any exception is swallowed: nothing is reported and nothing is
    /// returned.
    /// </summary>
    public static void DeleteMaterialDownTree(CDatabase Database, Guid objectID)
    {
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Try to update
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 30 * 60;
        command.CommandText = "dbo.tortetra_proc_DeleteMaterialDownTree";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@root", SqlDbType.UniqueIdentifier, objectID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@mandantID", SqlDbType.UniqueIdentifier, Database.CurrentTIMMandant));

        // No connection handling or transaction here; the command uses the caller's connection
        // state.
        command.ExecuteNonQuery();
      }
      catch (Exception)
      {
      }
    }
    /// <summary>
    /// Runs dbo.RefreshIndexes_Fragmented with a thirty-minute timeout, under its own transaction
    /// when none is open. It returns true when the call ran and false after a swallowed failure.
    /// </summary>
    public static bool RefreshIndexes_Fragmented(CDatabase Database)
    {
      if (Database == null)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool autoManageTransaction = true;
      if (Database.Transaction != null)
      {
        autoManageTransaction = false;
      }
      // Try to close
      bool retvalue = false;
      try
      {
        if (autoManageTransaction == true)
        { Database.BeginTransaction(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandTimeout = 30 * 60;
        command.CommandText = "dbo.RefreshIndexes_Fragmented";

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        // The flag is set before the commit, so a commit failure still leaves it true after the
        // abort.
        retvalue = true;

        // Commit  if not previously opened 
        if (autoManageTransaction == true)
        { Database.Commit(); }
      }
      catch (Exception )
      {
        // Abort if not committed
        if (autoManageTransaction == true)
        { Database.Abort(); }
      }
      return retvalue;
    }

    /// <summary>
    /// Tells whether a login has the sysadmin flag by joining sys.server_principals to
    /// sys.syslogins on sid. It returns false after a failure.
    /// </summary>
    public static bool IsLoginAdmin(CDatabase Database, String login)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create role
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandText = "SELECT sys.syslogins.sysadmin FROM sys.server_principals INNER JOIN " +
            "     sys.syslogins ON sys.server_principals.sid = sys.syslogins.sid " +
            "WHERE sys.server_principals.name = @login";
        // The login is a parameter, and null is sent as an empty string.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login ?? String.Empty));

        TIMStackFrame.WriteLine(command.CommandText);
        // The flag goes through GetSafeInt and Convert.ToBoolean: 1 gives true, 0 gives false, and
        // any other nonzero int would also give true.
        retvalue = Convert.ToBoolean(CDbTools.GetSafeInt(command.ExecuteScalar()));

        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Creates a server login for this database through dbo.CreateLogin. It connects only if needed
    /// and returns true when the call ran, false after a swallowed failure.
    /// </summary>
    public static bool CreateLogin(CDatabase Database, String login, String password, bool istrusted)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CreateLogin";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@password", SqlDbType.NVarChar, password));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, Database.DatabaseName));
        // istrusted, a bool, is bound as NVarChar.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@istrusted", SqlDbType.NVarChar, istrusted));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        // The flag is set after the disconnect, so a failing Disconnect lands in the catch and the
        // result stays false.
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Creates a database user for a login through dbo.CreateUser, with the current database name.
    /// It connects only if needed and returns false after a swallowed failure.
    /// </summary>
    public static bool CreateUser(CDatabase Database, String login, String user)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CreateUser";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@user", SqlDbType.NVarChar, user));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, Database.DatabaseName));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Drops a server login through dbo.DropLogin. It connects only if needed and returns false
    /// after a swallowed failure.
    /// </summary>
    public static bool DropLogin(CDatabase Database, String login)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DropLogin";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        //@login nvarchar(128) Name of the login

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Drops a database user through dbo.DropUser for the login, user and current database name. It
    /// connects only if needed and returns false after a swallowed failure.
    /// </summary>
    public static bool DropUser(CDatabase Database, String login, String user)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DropUser";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@user", SqlDbType.NVarChar, user));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@dbname", SqlDbType.NVarChar, Database.DatabaseName));
        //@login nvarchar(128) Name of the login

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Adds a login to a server role with sp_addsrvrolemember. The role "public", in any letter
    /// case, returns true without a database call, and a null role throws there before any
    /// connection is made.
    /// </summary>
    public static bool AddServerRole(CDatabase Database, String login, String role)
    {
      // Exceptioncase
      if (role.ToLower() == "public") return true;

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // Named arguments map the two parameters onto sp_addsrvrolemember's @loginame and
        // @rolename.
        command.CommandText = "EXEC sp_addsrvrolemember @loginame = @login, @rolename = @role";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@role", SqlDbType.NVarChar, role));
        //@login nvarchar(128) Name of the login

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Mirror of AddServerRole using sp_dropsrvrolemember. "public" in any case is skipped with
    /// true, and other failures give false.
    /// </summary>
    public static bool DropServerRole(CDatabase Database, String login, String role)
    {
      // Exceptioncase
      if (role.ToLower() == "public") return true;

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create login
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // Named arguments map the two parameters onto the procedure's @loginame and @rolename.
        command.CommandText = "EXEC sp_dropsrvrolemember @loginame = @login, @rolename = @role";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@login", SqlDbType.NVarChar, login));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@role", SqlDbType.NVarChar, role));
        //@login nvarchar(128) Name of the login

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Creates a database role through dbo.CreateDatabaseRole. It connects only if needed and
    /// returns false after a swallowed failure.
    /// </summary>
    public static bool CreateDatabaseRole(CDatabase Database, String role)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create role
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CreateDatabaseRole";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@role", SqlDbType.NVarChar, role));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Adds a user to a database role with sp_addrolemember. It connects only if needed and returns
    /// false after a swallowed failure.
    /// </summary>
    public static bool AddDatabaseRole(CDatabase Database, String user, String role)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create role
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // Named arguments bind @user to @membername and @role to @rolename.
        command.CommandText = "EXEC sp_addrolemember @membername = @user, @rolename = @role";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@user", SqlDbType.NVarChar, user));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@role", SqlDbType.NVarChar, role));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Removes a user from a database role with sp_droprolemember. It connects only if needed and
    /// returns false after a swallowed failure.
    /// </summary>
    public static bool DropDatabaseRole(CDatabase Database, String user, String role)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      bool retvalue = false;

      // Try to create role
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        command.CommandText = "EXEC sp_droprolemember @membername = @user, @rolename = @role";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@user", SqlDbType.NVarChar, user));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@role", SqlDbType.NVarChar, role));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
        retvalue = true;
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      return retvalue;
    }

    /// <summary>
    /// Loads the contract rules of one kind under a parent as a
    /// CAttribPlanningLevelContractRuleSet. The result is null on failure, with no connection
    /// handling here.
    /// </summary>
    public static CAttribPlanningLevelContractRuleSet GetAllChildContractRules(CDatabase Database,
                                                                       Guid parentelementID,
                                                                       Guid contractRuleID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllChildContractRules";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@contractRuleID", SqlDbType.UniqueIdentifier, contractRuleID));

        CAttribPlanningLevelContractRuleSet attribContractRuleSet = new CAttribPlanningLevelContractRuleSet(Database, command);
        attribContractRuleSet.Populate();
        return attribContractRuleSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildContractRules failed!");
        return null;
      }

    }
    /// <summary>
    /// Loads the product-type relations of one type under a parent as a
    /// CAttribRelationPlanningLevelProductTypeSet. The result is null on failure.
    /// </summary>
    public static CAttribRelationPlanningLevelProductTypeSet GetAllChildProductTypes(CDatabase Database,
                                                                                     Guid parentElementID, 
                                                                                     Guid productTypeID)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllChildProductTypes";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, parentElementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@productTypeID", SqlDbType.UniqueIdentifier, productTypeID));

        CAttribRelationPlanningLevelProductTypeSet attribProductTypeSet = new CAttribRelationPlanningLevelProductTypeSet(Database, command);
        attribProductTypeSet.Populate();
        return attribProductTypeSet;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildProductTypes failed!");
        return null;
      }

    }
    
    /// <summary>
    /// Loads planning levels under a parent as a CRelationSet. The two flags are sent as Bit for
    /// one level only and levels only; the result is null on failure.
    /// </summary>
    public static CRelationSet GetAllChildPlanningLevels(CDatabase Database,
                                                 Guid parentelementID,
                                                 bool oneLevel,
                                                 bool onlyLevels)
    {
      
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllChildPlanningLevels";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@oneLevel", SqlDbType.Bit, oneLevel));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@onlyLevels", SqlDbType.Bit, onlyLevels));

        CRelationSet relationSet = new CRelationSet(Database, command);
        relationSet.Populate();
        return relationSet;

      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildPlanningLevels failed!");
        return null;
      }

    }

    /// <summary>
    /// Loads building models under a parent as a CRelationSet, optionally one level deep. The
    /// result is null on failure.
    /// </summary>
    public static CRelationSet GetAllChildBuildingModels(CDatabase Database,
                                                              Guid parentelementID,
                                                              bool oneLevel)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllChildBuildingModels";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@oneLevel", SqlDbType.Bit, oneLevel));

        CRelationSet relationSet = new CRelationSet(Database, command);
        relationSet.Populate();
        return relationSet;

      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildBuildingModels failed!");
        return null;
      }

    }

    /// <summary>
    /// Loads tasks under a parent as a CRelationSet, optionally one level deep. The result is null
    /// on failure.
    /// </summary>
    public static CRelationSet GetAllChildTasks(CDatabase Database, Guid parentelementID, bool oneLevel)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetAllChildTasks";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@parentObjectID", SqlDbType.UniqueIdentifier, parentelementID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@oneLevel", SqlDbType.Bit, oneLevel));

        CRelationSet relationSet = new CRelationSet(Database, command);
        relationSet.Populate();
        return relationSet;

      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetAllChildTasks failed!");
        return null;
      }

    }

    /// <summary>
    /// Copies the system materials to a new mandant through dbo.CopySystemMaterials. It connects
    /// only if needed and returns false after a swallowed failure.
    /// </summary>
    public static bool CopySystemMaterials(CDatabase Database, Guid mandantID)
    {
      // An empty mandantID throws ArgumentNullException just like a null Database.
      if (Database == null || mandantID == Guid.Empty)
      {
        throw new ArgumentNullException();
      }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      // Try to copy materials
      try
      {
        if (disconnectOnExit == true)
          Database.Connect();

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.CopySystemMaterials";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@newMandantID", SqlDbType.UniqueIdentifier, mandantID));
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
          Database.Disconnect();
      }
      catch (Exception)
      {
        if (disconnectOnExit == true)
          Database.Disconnect();
        return false;
      }
      return true;
    }

    /// <summary>
    /// Marks the given objects invalid by sending their IDs as a one-column table to
    /// dbo.SetObjectsInvalid. An empty list returns true without a call, and failures give false.
    /// </summary>
    public static bool SetObjectsInvalid(CDatabase Database, List<Guid> ObjectIDs)
    {
      if (Database == null || ObjectIDs == null)
      {
        throw new ArgumentNullException();
      }
      if (ObjectIDs.Count == 0)
      { return true; }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);


      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.SetObjectsInvalid";

        // The table is built inside the try, so an exception while filling it is also swallowed.
        DataTable tempData = new DataTable();
        tempData.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
        foreach (Guid id in ObjectIDs)
        {
          tempData.Rows.Add(new object[] { id });
        }

        // The structured parameter is added without a TypeName.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tabObjectID", SqlDbType.Structured, tempData));

        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Counterpart of SetObjectsInvalid through dbo.SetObjectsValid, with the same empty-list,
    /// connection and failure rules.
    /// </summary>
    public static bool SetObjectsValid(CDatabase Database, List<Guid> ObjectIDs)
    {
      if (Database == null || ObjectIDs == null)
      {
        throw new ArgumentNullException();
      }
      if (ObjectIDs.Count == 0)
      { return true; }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);


      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.SetObjectsValid";

        DataTable tempData = new DataTable();
        tempData.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
        foreach (Guid id in ObjectIDs)
        {
          tempData.Rows.Add(new object[] { id });
        }

        // The structured parameter is added without a TypeName, as in SetObjectsInvalid.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@tabObjectID", SqlDbType.Structured, tempData));

        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Deletes stacks through dbo.DeliveryManager_Delete_Stacks and collects the IDs from the first
    /// column of the returned rows into DeletedObjectIDs. It returns true on success and false
    /// after a swallowed failure.
    /// </summary>
    public static bool DeleteStacks(CDatabase Database, List<Guid> StackIDs, out List<Guid> DeletedObjectIDs)
    {
      if (Database == null || StackIDs == null)
      {
        throw new ArgumentNullException();
      }
      // The out list is created before the empty check, so callers always get a list, which stays
      // empty when nothing was deleted.
      DeletedObjectIDs = new List<Guid>();

      if (StackIDs.Count == 0)
      { return true; }

      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);


      try
      {
        if (disconnectOnExit == true)
        { Database.Connect(); }

        // The cast to SqlCommand lets the command go into the SqlDataAdapter below.
        SqlCommand command = CDbConnection.NewSqlCommand(Database) as SqlCommand;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DeliveryManager_Delete_Stacks";

        DataTable tempData = new DataTable();
        tempData.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
        foreach (Guid id in StackIDs)
        {
          tempData.Rows.Add(new object[] { id });
        }

        command.Parameters.Add(CDbConnection.NewSqlParameter("@tabStackID", SqlDbType.Structured, tempData));

        DataSet dataSet = new DataSet();
        IDataAdapter adapter = new SqlDataAdapter(command);

        // Fill runs the procedure and loads its result sets into the local DataSet.
        adapter.Fill(dataSet);
        foreach (DataRow row in dataSet.Tables[0].Rows)
        {
          // Only the first column of each row is read, cast to Guid. A non-Guid value throws into
          // the catch.
          DeletedObjectIDs.Add((Guid)row.ItemArray[0]);
        }

        if (disconnectOnExit == true)
        { Database.Disconnect(); }
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
        { Database.Disconnect(); }
        // If a cast fails partway, the IDs added so far stay in DeletedObjectIDs and the method
        // returns false.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Deletes a task's loads relative to a reference date through dbo.DeleteTaskLoads, optionally
    /// including manual loads. It returns true when the call ran, false after a reported failure.
    /// </summary>
    public static bool DeleteTaskLoads(CDatabase Database, Guid taskID, DateTime refDate, bool deleteManualLoads)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);

      try
      {
        if (disconnectOnExit == true)
        {
          Database.Connect();
        }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandTimeout = 1800;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.DeleteTaskLoads";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@objectID", SqlDbType.UniqueIdentifier, taskID));
        command.Parameters.Add(CDbConnection.NewSqlParameter("@refDate", SqlDbType.DateTime, refDate));
        // Convert.ToByte turns the bool into 1 or 0 for the Bit parameter.
        command.Parameters.Add(CDbConnection.NewSqlParameter("@deleteManualLoad", SqlDbType.Bit, Convert.ToByte(deleteManualLoads)));

        TIMStackFrame.WriteLine(command.CommandText);
        command.ExecuteNonQuery();

        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }
        return true;
      }
      catch (Exception ex)
      {
        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }
        CDbTools.DelegateException(ex, "Deleting task loads failed!");
      }
      return false;
    }

    /// <summary>
    /// Returns the load with the latest RWIPDate for a role instance, read by an ad-hoc query into
    /// a CAttribLoadSet, or null when there is none or the query failed.
    /// </summary>
    public static CAttribLoad LastRWIPLoad(CDatabase Database, Guid roleInstanceID)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      try
      {
        if (disconnectOnExit == true)
        {
          Database.Connect();
        }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;
        // The query keeps only loads with an RWIPDate, newest first, and TOP 1 takes that latest
        // one. The role instance ID is placed in the text as a quoted GUID string.
        command.CommandText = "SELECT TOP 1 tabAttribLoad.* FROM tabAttribLoad INNER JOIN " +
                              "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                              "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                              "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                              "tabAttribLoad.RWIPDate is not NULL " +
                              "ORDER BY tabAttribLoad.RWIPDate DESC";

        TIMStackFrame.WriteLine(command.CommandText);
        CAttribLoadSet loadSet = new CAttribLoadSet(Database, command);
        loadSet.Populate();

        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }

        // A load is returned only when exactly one row came back; with TOP 1 that means any match
        // at all.
        if (loadSet.Count == 1)
        {
          return loadSet[0];
        }        
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }
      }
      // null after an empty result or a swallowed failure.
      return null;
    }

    /// <summary>
    /// Returns the loads of a role instance dated before a reference day, newest first, as a
    /// CAttribLoadSet, or null after a failure.
    /// </summary>
    public static CAttribLoadSet PastLoads(CDatabase Database, Guid roleInstanceID, DateTime refDay)
    {
        // Connect if not previously connected
        bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
        try
        {
            if (disconnectOnExit == true)
            {
                Database.Connect();
            }

            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.Text;
            // Both sides are converted with style 103, which reads the day first. The reference
            // day is written as Day.Month.Year without zero padding, so Day 7 and Month 11 produce
            // a string starting "7.11.". Loads strictly before that day are selected, ordered by
            // LoadDate descending.
            command.CommandText = "SELECT tabAttribLoad.* FROM tabAttribLoad INNER JOIN " +
                           "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                           "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                           "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                           "CONVERT(datetime,tabAttribLoad.LoadDate,103) < CONVERT(datetime,'" + String.Format("{0}.{1}.{2}", refDay.Day, refDay.Month, refDay.Year) + "',103) " +
                           "ORDER BY tabAttribLoad.LoadDate DESC";

            TIMStackFrame.WriteLine(command.CommandText);
            CAttribLoadSet loadSet = new CAttribLoadSet(Database, command);
            loadSet.Populate();

            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }

            // The set is returned even when empty.
            return loadSet;
        }
        catch (Exception)
        {
            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }
        }
        // null after a swallowed failure rather than an empty set.
        return null;
    }

    /// <summary>
    /// Counterpart of PastLoads: &gt;= puts the reference day itself into the future set, and rows
    /// come oldest first. The result is null after a failure.
    /// </summary>
    public static CAttribLoadSet FutureLoads(CDatabase Database, Guid roleInstanceID, DateTime refDay)
    {
        // Connect if not previously connected
        bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
        try
        {
            if (disconnectOnExit == true)
            {
                Database.Connect();
            }

            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.Text;

            // Same style-103 day-first conversion and unpadded Day.Month.Year string as in
            // PastLoads, with >= instead of <.
            command.CommandText = "SELECT tabAttribLoad.* FROM tabAttribLoad INNER JOIN " +
                             "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                             "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                             "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                             "CONVERT(datetime,tabAttribLoad.LoadDate,103) >= CONVERT(datetime,'" + String.Format("{0}.{1}.{2}", refDay.Day, refDay.Month, refDay.Year) + "',103) " +
                             "ORDER BY tabAttribLoad.LoadDate ASC";

            TIMStackFrame.WriteLine(command.CommandText);
            CAttribLoadSet loadSet = new CAttribLoadSet(Database, command);
            loadSet.Populate();

            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }

            return loadSet;
        }
        catch (Exception)
        {
            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the total load sum of loads that is performed in the past.
    /// </summary>
    /// <param name="Database">The database connection</param>
    /// <param name="roleInstanceID">The current Role</param>
    /// <param name="refDay">The reference Date </param>
    /// <returns>The total sum of loads in the past</returns>
    public static double PastTotalLoads(CDatabase Database, Guid roleInstanceID, DateTime refDay)
    {
        // Connect if not previously connected
        bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
        // 0 is the result when the query fails.
        double retVal = 0;
        try
        {
            if (disconnectOnExit == true)
            {
                Database.Connect();
            }

            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.Text;
            // The sum covers loads strictly before the reference day, using the same style-103
            // comparison as PastLoads.
            command.CommandText = "SELECT SUM(tabAttribLoad.Load) FROM tabAttribLoad INNER JOIN " +
                                  "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                                  "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                                  "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                                  "CONVERT(datetime,tabAttribLoad.LoadDate,103) < CONVERT(datetime,'" + String.Format("{0}.{1}.{2}", refDay.Day, refDay.Month, refDay.Year) + "',103) ";

            TIMStackFrame.WriteLine(command.CommandText);
            retVal = Convert.ToDouble(CDbTools.GetSafeDouble(command.ExecuteScalar()));

            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }

            return retVal;
        }
        catch (Exception)
        {
            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }
        }
        // Reached only after a swallowed failure, returning 0.
        return retVal;
    }

    /// <summary>
    /// Gets the total load sum of loads that is performed in the future.
    /// </summary>
    /// <param name="Database">The database connection</param>
    /// <param name="roleInstanceID">The current Role</param>
    /// <param name="refDay">The reference Date </param>
    /// <returns>The total sum of loads from the reference date on</returns>
    public static double FutureTotalLoads(CDatabase Database, Guid roleInstanceID, DateTime refDay)
    {
        // Connect if not previously connected
        bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
        // 0.0 is the result after a failure.
        double retVal = 0.0;
        try
        {
            if (disconnectOnExit == true)
            {
                Database.Connect();
            }

            IDbCommand command = CDbConnection.NewSqlCommand(Database);
            command.CommandType = CommandType.Text;
            // Sums loads on or after the reference day, the same range FutureLoads lists.
            command.CommandText = "SELECT SUM(tabAttribLoad.Load) FROM tabAttribLoad INNER JOIN " +
                                  "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                                  "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                                  "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                                  "CONVERT(datetime,tabAttribLoad.LoadDate,103) >= CONVERT(datetime,'" + String.Format("{0}.{1}.{2}", refDay.Day, refDay.Month, refDay.Year) + "',103) ";

            TIMStackFrame.WriteLine(command.CommandText);
            retVal = Convert.ToDouble(CDbTools.GetSafeDouble(command.ExecuteScalar()));

            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }

            return retVal;
        }
        catch (Exception)
        {
            if (disconnectOnExit == true)
            {
                Database.Disconnect();
            }
        }
        return retVal;
    }

    /// <summary>
    /// Returns the single load of a role instance whose converted LoadDate equals the given date,
    /// or null.
    /// </summary>
    public static CAttribLoad GetLoad(CDatabase Database, Guid roleInstanceID, DateTime date)
    {
      // Connect if not previously connected
      bool disconnectOnExit = (Database.SqlConnection.State != ConnectionState.Open);
      try
      {
        if (disconnectOnExit == true)
        {
          Database.Connect();
        }

        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.Text;

        // Both sides are converted with style 103 and compared for equality, and the date string
        // is built as Day.Month.Year like in PastLoads.
        command.CommandText = "SELECT tabAttribLoad.* FROM tabAttribLoad INNER JOIN " +
                              "tabRelation ON tabAttribLoad.ObjectID = tabRelation.ObjectID " +
                              "WHERE tabRelation.RelationName = 'Load-RoleInstance' AND " +
                              "tabRelation.RelationObjectID = '" + roleInstanceID.ToString() + "' AND " +
                              "CONVERT(datetime,tabAttribLoad.LoadDate,103) = CONVERT(datetime,'" + String.Format("{0}.{1}.{2}", date.Day, date.Month, date.Year) + "',103)";


        TIMStackFrame.WriteLine(command.CommandText);
        CAttribLoadSet loadSet = new CAttribLoadSet(Database, command);
        loadSet.Populate();

        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }

        // Exactly one row is required; zero or several matches give null.
        if (loadSet.Count == 1)
        {
          return loadSet[0];
        }        
      }
      catch (Exception )
      {
        if (disconnectOnExit == true)
        {
          Database.Disconnect();
        }
      }
      return null;
    }

    /// <summary>
    /// Reads default property settings for an object name and returns the first column of each
    /// result row as a string list, in result order. The result is null on failure.
    /// </summary>
    public static List<String> GetDefaultPropertySettings(CDatabase Database, string objectName)
    {
      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "dbo.GetDefaultPropertySettings";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectName", SqlDbType.NVarChar, objectName));

        CObjectSet objectSet = new CObjectSet(Database, command);
        objectSet.Populate();

        // Each row's first column goes through CDbTools.GetSafeString.
        List<string> _default = objectSet.DataSet.Tables[0].AsEnumerable().Select(strings => CDbTools.GetSafeString(strings[0])).ToList();

        return _default;
      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetDefaultPropertySettings failed!");
        return null;
      }

    }

    /// <summary>
    /// Maps element IDs to their division IDs with a text query joined against a dbo.TVP_IDs
    /// table-valued parameter. It returns a dictionary keyed by element, or null on failure.
    /// </summary>
    public static Dictionary<Guid, Guid> GetDivisionIDsForElements(CDatabase Database, List<Guid> ObjectIDs)
    {
      // The table is built before the try, so a null ObjectIDs throws to the caller instead of
      // returning null.
      DataTable tempData = new DataTable();
      tempData.Columns.Add(new DataColumn("ObjectID", typeof(Guid)));
      foreach (Guid id in ObjectIDs)
      {
        tempData.Rows.Add(new object[] { id });
      }

      try
      {
        IDbCommand command = CDbConnection.NewSqlCommand(Database);

        // A text query joins tabAttribElement against the table-valued parameter, whose server
        // type is set by name on the next line. IDs with no matching element simply produce no
        // row.
        command.CommandText = "Select e.ObjectID, e.DivisionID from tabAttribElement e INNER JOIN @inputObjectID temp ON temp.ObjectID = e.ObjectID ";
        command.Parameters.Add(CDbConnection.NewSqlParameter("@inputObjectID", SqlDbType.Structured, tempData));
        (command.Parameters["@inputObjectID"] as SqlParameter).TypeName = "dbo.TVP_IDs";

        CObjectSet objectSet = new CObjectSet(Database, command);
        objectSet.Populate();
        // ids is a lazy query over the rows. Count() walks it once to size the dictionary, and the
        // foreach walks it again, creating new ElementDivision objects each time.
        var ids = objectSet.DataSet.Tables[0].AsEnumerable().Select(strings => new ElementDivision<Guid, Guid>(CDbTools.GetSafeGuid(strings[0]), CDbTools.GetSafeGuid(strings[1])));
        var dict = new Dictionary<Guid, Guid>(ids.Count());
        foreach (ElementDivision<Guid, Guid> elementDivision in ids)
        {
          // Add throws on a repeated element ID. If the input list holds one ID twice, the join
          // returns that element twice, Add throws, and the catch makes the whole result null.
          dict.Add(elementDivision.elem, elementDivision.divi);
        }
        return dict;

      }
      catch (Exception ex)
      {
        CDbTools.DelegateException(ex, "GetDivisionIDsForElements failed!");
        return null;
      }

    }

  }

  /// <summary>An element id with its division id, as GetDivisionIDsForElements reads them.</summary>
  internal class ElementDivision<TElement, TDivision>
  {
    public TElement elem;
    public TDivision divi;

    /// <summary>
    /// Stores the pair as given; GetDivisionIDsForElements passes the element ID first and the
    /// division ID second.
    /// </summary>
    public ElementDivision(TElement elem, TDivision divi)
    {
      this.elem = elem;
      this.divi = divi;
    }
  }
}
