/*
 * Maps rows of tabAttribDataExport, which record for an object an export type, a text encoding, a
 * revision and four on/off flags. CAttribDataExport exposes Type, Encoding and Revision as
 * properties. The four flags UNI, PlanBit, Meecon and BVBs are reachable only through GetAttrib by
 * name. CAttribDataExportSet loads rows and wraps them on demand. Its count-limited constructor
 * differs from the others in reading just four named columns.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribDataExport : CDbTable
{
    public Guid AttribDataExportID
    {
        get { return GetAttrib("AttribDataExportID").Guid; }
        set { GetAttrib("AttribDataExportID").Guid = value; }
    }
    public Guid ObjectID
    {
        get { return GetAttrib("ObjectID").Guid; }
        set { GetAttrib("ObjectID").Guid = value; }
    }
    public int Type
    {
        get { return GetAttrib("Type").Int; }
        set { GetAttrib("Type").Int = value; }
    }
    public int Encoding
    {
        get { return GetAttrib("Encoding").Int; }
        set { GetAttrib("Encoding").Int = value; }
    }
    public int Revision
    {
        get { return GetAttrib("Revision").Int; }
        set { GetAttrib("Revision").Int = value; }
    }

    /// <summary>
    /// Creates an instance without a database or row, unlike the other constructors, which pass
    /// both or a database to the base.
    /// </summary>
    public CAttribDataExport() { }

    public CAttribDataExport(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate)
    {
    }

    /// <summary>
    /// Creates a new record with a fresh Guid key, Encoding set to 1 and all four flag columns set
    /// to false; Revision is not assigned here.
    /// </summary>
    public CAttribDataExport(CDatabase Database, Guid ObjectID, int Type)
        : base(Database)
    {
        GetAttrib("AttribDataExportID").Guid = Guid.NewGuid();
        GetAttrib("ObjectID").Guid = ObjectID;
        GetAttrib("Type").Int = Type;
        GetAttrib("Encoding").Int = 1;//UTF-16
        // These flag columns have no typed property, so they are set by name here and elsewhere
        // must be read through GetAttrib.
        GetAttrib("UNI").Bit = false;
        GetAttrib("PlanBit").Bit = false;
        GetAttrib("Meecon").Bit = false;
        GetAttrib("BVBs").Bit = false;
    }

    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDataExport";
        AddAttrib(new CDbAttrib("AttribDataExportID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
        AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Encoding", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("UNI", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("PlanBit", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Meecon", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("BVBs", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

    }
}

public class CAttribDataExportSet : CDbSet
{
    public CAttribDataExport this[int nIndex]
    {
        get
        {
            return (CAttribDataExport)GetObject(nIndex);
        }
    }
    internal override CDbTable GetObject(int nIndex)
    {
        CAttribDataExport DataExport = new CAttribDataExport(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        return DataExport;
    }

    internal CAttribDataExportSet(CDatabase Database, string csSqlCommand)
        : base(Database)
    {
        CommandText = csSqlCommand;
    }

    public CAttribDataExportSet(CDatabase Database)
        : base(Database)
    {
        CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribDataExportSet(CDatabase Database, int nCount)
        : base(Database)
    {
        // This select names only four columns, so rows loaded this way carry no UNI, PlanBit,
        // Meecon, BVBs or Revision values; for nCount 3 the text is SELECT TOP 3
        // AttribDataExportID, ObjectID, Type, Encoding FROM tabAttribDataExport.
        CommandText = String.Format("SELECT TOP {0} AttribDataExportID, ObjectID, Type, Encoding FROM " + TableName, nCount);
    }
    internal CAttribDataExportSet(CDatabase Database, IDbCommand cmd)
        : base(Database)
    {
        objSelectCommand = cmd;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribDataExport";
    }
}
}
