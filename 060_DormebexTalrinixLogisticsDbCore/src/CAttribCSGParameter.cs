/*
 * Maps rows of the tabAttribCSGParameter table to objects. CAttribCSGParameter exposes each column
 * as a typed property that reads and writes through the base class's GetAttrib lookup by column
 * name. CAttribCSGParameterSet holds the SQL used to load a group of rows and wraps any one of
 * them on request. The column names in the properties, the constructors and Init must match
 * exactly, because each value is found by name. A record made from arguments gets a fresh Guid
 * key, while a record made from a loaded DataRow takes its values from that row.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribCSGParameter : CDbTable
{
    public Guid AttribCSGParameterID
    {
        get { return GetAttrib("AttribCSGParameterID").Guid; }
        set { GetAttrib("AttribCSGParameterID").Guid = value; }
    }
    public Guid ObjectID
    {
        get { return GetAttrib("ObjectID").Guid; }
        set { GetAttrib("ObjectID").Guid = value; }
    }
    public Guid FreeAttribID
    {
        get { return GetAttrib("FreeAttribID").Guid; }
        set { GetAttrib("FreeAttribID").Guid = value; }
    }
    public string VarName
    {
        get { return GetAttrib("VarName").String; }
        set { GetAttrib("VarName").String= value; }
    }
    public string Description
    {
        get { return GetAttrib("Description").String; }
        set { GetAttrib("Description").String= value; }
    }

    public CAttribCSGParameter(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate)
    {
    }
    /// <summary>
    /// Builds a record for a new row: the key comes from Guid.NewGuid, so callers never supply it,
    /// and the other four columns come straight from the arguments.
    /// </summary>
    public CAttribCSGParameter(CDatabase Database, Guid ObjectID, Guid FreeAttribID, string VarName, string Description)
        : base(Database)
    {
        GetAttrib("AttribCSGParameterID").Guid = Guid.NewGuid();
        GetAttrib("ObjectID").Guid = ObjectID;
        GetAttrib("FreeAttribID").Guid = FreeAttribID;
        GetAttrib("VarName").String = VarName;
        GetAttrib("Description").String = Description;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribCSGParameter";
        AddAttrib(new CDbAttrib("AttribCSGParameterID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
        AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("VarName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
    }
    /// <summary>
    /// These two overrides must stay in parallel order, so position 0 pairs the ObjectID value with
    /// the ObjectID column and position 1 pairs FreeAttribID with its column; this gives the base
    /// class a column/value selection on owner and free attribute rather than on the primary key.
    /// </summary>
    public override object[] TableSelectObjects() { return new object[] { GetAttrib("ObjectID").Value, GetAttrib("FreeAttribID").Value }; }
    public override string[] TableSelectColumns() { return new string[] { "ObjectID", "FreeAttribID" }; }
}

public class CAttribCSGParameterSet : CDbSet
{
    public CAttribCSGParameter this[int nIndex]
    {
        get
        {
            return (CAttribCSGParameter)GetObject(nIndex);
        }
    }
    internal override CDbTable GetObject(int nIndex)
    {
        // Each call builds a new wrapper over the row at nIndex in the loaded table named by
        // TableName, so two reads of the same index give two separate objects over one row.
        CAttribCSGParameter prompt = new CAttribCSGParameter(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        return prompt;
    }

    internal CAttribCSGParameterSet(CDatabase Database, string csSqlCommand)
        : base(Database)
    {
        CommandText = csSqlCommand;
    }

    public CAttribCSGParameterSet(CDatabase Database)
        : base(Database)
    {
        CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribCSGParameterSet(CDatabase Database, int nCount)
        : base(Database)
    {
        // nCount fills the TOP clause: with TableName set to tabAttribCSGParameter, nCount 5 gives
        // SELECT TOP 5 * FROM tabAttribCSGParameter.
        CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribCSGParameterSet(CDatabase Database, IDbCommand cmd)
        : base(Database)
    {
        // Keeps the caller's command object as the select command instead of building CommandText
        // from the table name.
        objSelectCommand = cmd;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribCSGParameter";
    }
}
}
