/*
 * Maps one row of tabAttribOperation, which links an object to an operation type with a revision
 * number, and provides a set class that loads such rows by SQL. Properties read and write their
 * columns by name through GetAttrib without checks, and the set class wraps each loaded row in a
 * new object when indexed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// DbTable AttribOperation
  /// </summary>
  public class CAttribOperation : CDbTable
  {
    public Guid AttribOperationID
    {
      get { return GetAttrib("AttribOperationID").Guid; }
      set { GetAttrib("AttribOperationID").Guid = value; }
    }
    public Guid ObjectID
    {
      get { return GetAttrib("ObjectID").Guid; }
      set { GetAttrib("ObjectID").Guid = value; }
    }
    public Guid OperationTypeID
    {
      get { return GetAttrib("OperationTypeID").Guid; }
      set { GetAttrib("OperationTypeID").Guid = value; }
    }
    public int Revision
    {
      get { return GetAttrib("Revision").Int; }
      set { GetAttrib("Revision").Int = value; }
    }

    public CAttribOperation(CDatabase Database, DataRow row, bool bPopulate)
      : base(Database, row, bPopulate)
    {
    }
    /// <summary>
    /// Sets only the key; ObjectID, OperationTypeID and Revision keep their state from Init.
    /// </summary>
    public CAttribOperation(CDatabase Database, Guid AttribOperationID)
      : base(Database)
    {
      GetAttrib("AttribOperationID").Guid = AttribOperationID;
    }
    /// <summary>
    /// Creates a new row with a fresh key from Guid.NewGuid and leaves Revision unset.
    /// </summary>
    public CAttribOperation(CDatabase Database, Guid objectID, Guid operationTypeID)
      : base(Database)
    {
      GetAttrib("AttribOperationID").Guid = Guid.NewGuid();
      GetAttrib("ObjectID").Guid = objectID;
      GetAttrib("OperationTypeID").Guid = operationTypeID;
    }
    /// <summary>
    /// Registers the four columns; the names must match those used in the properties.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribOperation";

      AddAttrib(new CDbAttrib("AttribOperationID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
      AddAttrib(new CDbAttrib("OperationTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }

  }

  // ************************************************************ end of CAttribOperation class

  //***********************************************************
  //***********************************************************
  public class CAttribOperationSet : CDbSet
  {
    public CAttribOperation this[int nIndex]
    {
      get { return (CAttribOperation)GetObject(nIndex); }
    }
    /// <summary>
    /// Each call creates a new CAttribOperation over the row at nIndex.
    /// </summary>
    internal override CDbTable GetObject(int nIndex)
    {
      CAttribOperation cstru = (new CAttribOperation(this.Database, base.DataSet.Tables[TableName].Rows[nIndex], true));
      return cstru;
    }
    internal CAttribOperationSet(CDatabase Database, String csSqlCommand)
      : base(Database)
    {
      CommandText = csSqlCommand;
    }
    public CAttribOperationSet(CDatabase Database)
      : base(Database)
    {
      // Loads every row; TableName must already be set when this runs.
      CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribOperationSet(CDatabase Database, Int32 nCount)
      : base(Database)
    {
      // With nCount 3 this gives SELECT TOP 3 * FROM tabAttribOperation.
      CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribOperationSet(CDatabase Database, IDbCommand cmd)
      : base(Database)
    {
      // Uses the supplied command in place of CommandText.
      this.objSelectCommand = cmd;
    }
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribOperation";
    }
  }
  // ************************************************************ end of CAttribOperationSet class


}
