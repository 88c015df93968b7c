#if !__MOBILE__
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  public class CAttribBinaryAttrib : CDbTable
  {

    #region Properties

    public Guid AttribBinaryAttribID
    {
      get
      {
        return GetAttrib("AttribBinaryAttribID").Guid;
      }
      set
      {
        GetAttrib("AttribBinaryAttribID").Guid = value;
      }
    }

    public Guid ObjectID
    {
      get
      {
        return GetAttrib("ObjectID").Guid;
      }
      set
      {
        GetAttrib("ObjectID").Guid = value;
      }
    }

    public byte[] Value
    {
      get
      {
        return GetAttrib("Value").Binary;
      }
      set
      {
        GetAttrib("Value").Binary = value;
      }
    }

    public Guid FreeAttribID
    {
      get
      {
        return GetAttrib("FreeAttribID").Guid;
      }
      set
      {
        GetAttrib("FreeAttribID").Guid = value;
      }
    }

    public int Revision
    {
      get
      {
        return GetAttrib("Revision").Int;
      }
      set
      {
        GetAttrib("Revision").Int = value;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// to be nicely (alphabetically sort of) initialized
    /// </summary>
    public CAttribBinaryAttrib()
      : base()
    {
    }

    /// <summary>
    /// Instantiates a CAttribBinaryAttrib object and loades a data row from the database.
    /// </summary>
    public CAttribBinaryAttrib(CDatabase Database, System.Data.DataRow row,
        bool bPopulate)
      : base(Database, row, bPopulate)
    {
    }

    public CAttribBinaryAttrib(CDatabase Database, System.Guid AttribBinaryAttribID)
      : base(Database)
    {
      GetAttrib("AttribBinaryAttribID").Guid = AttribBinaryAttribID;
    }


    /// <summary>
    /// Instantiates a CAttribBinaryAttrib by attributes from a source object and generates a new data row in the database.
    /// </summary>
    public CAttribBinaryAttrib(CDatabase Database,
          Guid ObjectID, byte[] Value, Guid FreeAttribID)
      : base(Database)
    {
      GetAttrib("AttribBinaryAttribID").Guid = System.Guid.NewGuid();
      GetAttrib("ObjectID").Guid = ObjectID;
      GetAttrib("Value").Binary = Value;
      GetAttrib("FreeAttribID").Guid = FreeAttribID;
    }

    #endregion

    #region Init
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribBinaryAttrib";
      AddAttrib(new CDbAttrib("AttribBinaryAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
      AddAttrib(new CDbAttrib("Value", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }
    #endregion

    public override object[] TableSelectObjects()
    {
      return new object[] { GetAttrib("ObjectID").Value,
        GetAttrib("FreeAttribID").Value };
    }

    public override string[] TableSelectColumns()
    {
      return new string[] { "ObjectID", "FreeAttribID" };
    }

  }
}
#endif
