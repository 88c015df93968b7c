/*
 * Maps rows of tabAttribDoubleAttrib, each holding one floating-point value that an object has for
 * a free attribute, plus a revision number. CAttribDoubleAttrib mirrors the date-time attribute
 * class column for column, except for the value type. Its select override likewise pairs ObjectID
 * with FreeAttribID. CAttribDoubleAttribSet loads rows through SQL text, a row count or a prepared
 * command. It wraps a loaded row only when it is indexed.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribDoubleAttrib : CDbTable
{
    public Guid AttribDoubleAttribID
    {
        get { return GetAttrib("AttribDoubleAttribID").Guid; }
        set { GetAttrib("AttribDoubleAttribID").Guid = value; }
    }
    public Guid ObjectID
    {
        get { return GetAttrib("ObjectID").Guid; }
        set { GetAttrib("ObjectID").Guid = value; }
    }
    public double Value
    {
        get { return GetAttrib("Value").Double; }
        set { GetAttrib("Value").Double = value; }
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

    public CAttribDoubleAttrib() { }

    public CAttribDoubleAttrib(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate)
    {
    }

    /// <summary>
    /// Key-only instance: just AttribDoubleAttribID is set, leaving the other columns as the base
    /// class left them.
    /// </summary>
    public CAttribDoubleAttrib(CDatabase Database, Guid AttribDoubleAttribID)
        : base(Database)
    {
        GetAttrib("AttribDoubleAttribID").Guid = AttribDoubleAttribID;
    }
    /// <summary>
    /// New value record with a generated key; Revision is not assigned here.
    /// </summary>
    public CAttribDoubleAttrib(CDatabase Database, Guid ObjectID, double Value, Guid FreeAttribID)
        : base(Database)
    {
        GetAttrib("AttribDoubleAttribID").Guid = Guid.NewGuid();
        GetAttrib("ObjectID").Guid = ObjectID;
        GetAttrib("Value").Double = Value;
        GetAttrib("FreeAttribID").Guid = FreeAttribID;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDoubleAttrib";
        AddAttrib(new CDbAttrib("AttribDoubleAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
        AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        // SQL float is an 8-byte floating-point type, matching the double that the Value property
        // reads and writes.
        AddAttrib(new CDbAttrib("Value", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }
    /// <summary>
    /// Values and column names are parallel, owner then free attribute, so reordering one array
    /// without the other would pair a value with the wrong column.
    /// </summary>
    public override object[] TableSelectObjects() { return new object[] { GetAttrib("ObjectID").Value, GetAttrib("FreeAttribID").Value }; }
    public override string[] TableSelectColumns() { return new string[] { "ObjectID", "FreeAttribID" }; }
}

public class CAttribDoubleAttribSet : CDbSet
{
    public CAttribDoubleAttrib this[int nIndex]
    {
        get
        {
            return (CAttribDoubleAttrib)GetObject(nIndex);
        }
    }
    internal override CDbTable GetObject(int nIndex)
    {
        CAttribDoubleAttrib DoubleAttrib = new CAttribDoubleAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        return DoubleAttrib;
    }

    internal CAttribDoubleAttribSet(CDatabase Database, string csSqlCommand)
        : base(Database)
    {
        CommandText = csSqlCommand;
    }

    public CAttribDoubleAttribSet(CDatabase Database)
        : base(Database)
    {
        CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribDoubleAttribSet(CDatabase Database, int nCount)
        : base(Database)
    {
        // nCount 2 with TableName set to tabAttribDoubleAttrib gives SELECT TOP 2 * FROM
        // tabAttribDoubleAttrib.
        CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribDoubleAttribSet(CDatabase Database, IDbCommand cmd)
        : base(Database)
    {
        objSelectCommand = cmd;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDoubleAttrib";
    }
}
}
