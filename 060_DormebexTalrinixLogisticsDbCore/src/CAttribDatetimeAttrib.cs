/*
 * Maps rows of tabAttribDatetimeAttrib, each holding one date-time value that an object has for a
 * free attribute, plus a revision number. CAttribDatetimeAttrib reads and writes these columns
 * through GetAttrib by name. It offers constructors for an empty instance, a loaded row, a
 * key-only reference and a new value. Its select override identifies a row by the ObjectID and
 * FreeAttribID pair. CAttribDatetimeAttribSet loads rows by SQL and wraps each on request.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribDatetimeAttrib : CDbTable
{
    public Guid AttribDatetimeAttribID
    {
        get { return GetAttrib("AttribDatetimeAttribID").Guid; }
        set { GetAttrib("AttribDatetimeAttribID").Guid = value; }
    }
    public Guid ObjectID
    {
        get { return GetAttrib("ObjectID").Guid; }
        set { GetAttrib("ObjectID").Guid = value; }
    }
    public DateTime Value
    {
        get { return GetAttrib("Value").DateTime; }
        set { GetAttrib("Value").DateTime = value; }
    }
    public Guid FreeAttribID
    {
        get { return GetAttrib("FreeAttribID").Guid; }
        set { GetAttrib("FreeAttribID").Guid = value; }
    }
    public int Revision
    {
        get { return GetAttrib("Revision").Int; }
        set { GetAttrib("Revision").Int = value; }
    }

    public CAttribDatetimeAttrib() { }

    public CAttribDatetimeAttrib(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate)
    {
    }

    /// <summary>
    /// Sets only the key column, leaving ObjectID, Value, FreeAttribID and Revision as the base
    /// class left them; this suits addressing an existing row by its ID.
    /// </summary>
    public CAttribDatetimeAttrib(CDatabase Database, Guid AttribDatetimeAttribID)
        : base(Database)
    {
        GetAttrib("AttribDatetimeAttribID").Guid = AttribDatetimeAttribID;
    }
    /// <summary>
    /// New value record: the key is generated, and owner, date-time value and free attribute come
    /// from the arguments; Revision is not assigned.
    /// </summary>
    public CAttribDatetimeAttrib(CDatabase Database, Guid ObjectID, DateTime Value, Guid FreeAttribID)
        : base(Database)
    {
        GetAttrib("AttribDatetimeAttribID").Guid = Guid.NewGuid();
        GetAttrib("ObjectID").Guid = ObjectID;
        GetAttrib("Value").DateTime = Value;
        GetAttrib("FreeAttribID").Guid = FreeAttribID;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDatetimeAttrib";
        AddAttrib(new CDbAttrib("AttribDatetimeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
        // The column is SQL datetime, which covers a narrower range and coarser precision than
        // .NET DateTime, so values written here are limited to what that column type can store.
        AddAttrib(new CDbAttrib("Value", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }
    /// <summary>
    /// Parallel arrays: values and column names must keep the same order, owner first and free
    /// attribute second, so that each value lines up with its column.
    /// </summary>
    public override object[] TableSelectObjects() { return new object[] { GetAttrib("ObjectID").Value, GetAttrib("FreeAttribID").Value }; }
    public override string[] TableSelectColumns() { return new string[] { "ObjectID", "FreeAttribID" }; }
}

public class CAttribDatetimeAttribSet : CDbSet
{
    public CAttribDatetimeAttrib this[int nIndex]
    {
        get
        {
            return (CAttribDatetimeAttrib)GetObject(nIndex);
        }
    }
    internal override CDbTable GetObject(int nIndex)
    {
        // Each call builds a new wrapper over row nIndex of the loaded table, populated from that
        // row.
        CAttribDatetimeAttrib DatetimeAttrib = new CAttribDatetimeAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        return DatetimeAttrib;
    }

    internal CAttribDatetimeAttribSet(CDatabase Database, string csSqlCommand)
        : base(Database)
    {
        CommandText = csSqlCommand;
    }

    public CAttribDatetimeAttribSet(CDatabase Database)
        : base(Database)
    {
        CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribDatetimeAttribSet(CDatabase Database, int nCount)
        : base(Database)
    {
        CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribDatetimeAttribSet(CDatabase Database, IDbCommand cmd)
        : base(Database)
    {
        objSelectCommand = cmd;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDatetimeAttrib";
    }
}
}
