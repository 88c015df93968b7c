/*
 * Maps one row of tabAttribObjectLog, which records the creating and modifying user and time for
 * an object together with three change tags and a trigger flag. The properties pass values
 * straight through GetAttrib with no checks. Both filling constructors give each of the three ETag
 * columns a new random Guid and set FireTrigger to true, so a row built by either one starts with
 * distinct tags and the flag on. CAttribObjectLogSet loads rows by SQL and wraps each one by
 * index.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// DbTable AttribObjectLog
  /// </summary>
  public class CAttribObjectLog : CDbTable
  {
    public Guid AttribObjectLogID
    {
      get { return GetAttrib("AttribObjectLogID").Guid; }
      set { GetAttrib("AttribObjectLogID").Guid = value; }
    }
    public Guid ObjectID
    {
      get { return GetAttrib("ObjectID").Guid; }
      set { GetAttrib("ObjectID").Guid = value; }
    }
    /// <summary>
    /// These four column names are lower case with underscores, unlike the others; they must match
    /// the names registered in Init exactly.
    /// </summary>
    public Guid create_user
    {
      get { return GetAttrib("create_user").Guid; }
      set { GetAttrib("create_user").Guid = value; }
    }
    public DateTime create_date
    {
      get { return GetAttrib("create_date").DateTime; }
      set { GetAttrib("create_date").DateTime = value; }
    }
    public Guid modify_user
    {
      get { return GetAttrib("modify_user").Guid; }
      set { GetAttrib("modify_user").Guid = value; }
    }
    public DateTime modify_date
    {
      get { return GetAttrib("modify_date").DateTime; }
      set { GetAttrib("modify_date").DateTime = value; }
    }
    public Guid ETagObjectChanged
    {
      get { return GetAttrib("ETagObjectChanged").Guid; }
      set { GetAttrib("ETagObjectChanged").Guid = value; }
    }
    public Guid ETagChildrenChanged
    {
      get { return GetAttrib("ETagChildrenChanged").Guid; }
      set { GetAttrib("ETagChildrenChanged").Guid = value; }
    }
    public Guid ETagDisciplineChanged
    {
      get { return GetAttrib("ETagDisciplineChanged").Guid; }
      set { GetAttrib("ETagDisciplineChanged").Guid = value; }
    }
    public bool FireTrigger
    {
      get { return GetAttrib("FireTrigger").Bit; }
      set { GetAttrib("FireTrigger").Bit = value; }
    }

    /// <summary>
    /// Leaves every column as Init set it; no key or tags are generated.
    /// </summary>
    public CAttribObjectLog()
      : base()
    {
    }
    public CAttribObjectLog(CDatabase Database, DataRow row, bool bPopulate)
      : base(Database, row, bPopulate)
    {
    }
    /// <summary>
    /// Sets the given key and fresh tags but no ObjectID, user or date values.
    /// </summary>
    public CAttribObjectLog(CDatabase Database, Guid AttribObjectLogid)
      : base(Database)
    {
      GetAttrib("AttribObjectLogID").Guid = AttribObjectLogid;
      GetAttrib("ETagObjectChanged").Guid = Guid.NewGuid();
      GetAttrib("ETagChildrenChanged").Guid = Guid.NewGuid();
      GetAttrib("ETagDisciplineChanged").Guid = Guid.NewGuid();
      GetAttrib("FireTrigger").Bit = true;
    }
    /// <summary>
    /// Generates a new key and fills every column; the tag and flag values are set the same way as
    /// in the constructor above.
    /// </summary>
    public CAttribObjectLog(CDatabase Database, Guid objectid, Guid create_user, DateTime create_date, Guid modify_user, DateTime modify_date)
      : base(Database)
    {
      GetAttrib("AttribObjectLogID").Guid = Guid.NewGuid();
      GetAttrib("ObjectID").Guid = objectid;
      GetAttrib("create_user").Guid = create_user;
      GetAttrib("create_date").DateTime = create_date;
      GetAttrib("modify_user").Guid = modify_user;
      GetAttrib("modify_date").DateTime = modify_date;
      GetAttrib("ETagObjectChanged").Guid = Guid.NewGuid();
      GetAttrib("ETagChildrenChanged").Guid = Guid.NewGuid();
      GetAttrib("ETagDisciplineChanged").Guid = Guid.NewGuid();
      GetAttrib("FireTrigger").Bit = true;
    }
    /// <summary>
    /// Registers ten columns whose names must match the strings passed to GetAttrib.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribObjectLog";

      AddAttrib(new CDbAttrib("AttribObjectLogID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
      AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("create_user", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("create_date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("modify_user", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("modify_date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("ETagObjectChanged", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("ETagChildrenChanged", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("ETagDisciplineChanged", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("FireTrigger", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
    }

  }

  // ************************************************************ end of CAttribObjectLog class

  //***********************************************************
  //***********************************************************
  public class CAttribObjectLogSet : CDbSet
  {
    public CAttribObjectLog this[int nIndex]
    {
      get { return (CAttribObjectLog)GetObject(nIndex); }
    }
    /// <summary>
    /// Each call wraps the row at nIndex in a new CAttribObjectLog.
    /// </summary>
    internal override CDbTable GetObject(int nIndex)
    {
      CAttribObjectLog cstru = (new CAttribObjectLog(this.Database, base.DataSet.Tables[TableName].Rows[nIndex], true));
      return cstru;
    }
    internal CAttribObjectLogSet(CDatabase Database, String csSqlCommand)
      : base(Database)
    {
      CommandText = csSqlCommand;
    }
    public CAttribObjectLogSet(CDatabase Database)
      : base(Database)
    {
      // Loads every row; TableName must already be set when this runs.
      CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribObjectLogSet(CDatabase Database, Int32 nCount)
      : base(Database)
    {
      // With nCount 5 this gives SELECT TOP 5 * FROM tabAttribObjectLog.
      CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribObjectLogSet(CDatabase Database, IDbCommand cmd)
      : base(Database)
    {
      // Uses the supplied command in place of CommandText.
      this.objSelectCommand = cmd;
    }
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribObjectLog";
    }
  }
  // ************************************************************ end of CAttribObjectLogSet class


}
