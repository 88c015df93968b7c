/*
 * Maps one row of tabAttribMesh to typed properties and provides a set class that loads such rows
 * by SQL query. Each property reads or writes a named column through GetAttrib from the base table
 * class. Some setters store null in place of out-of-range values, so the getter reports a sentinel
 * or an empty result. Points and SpanVector are decoded lazily into a cached list, and every
 * setter clears that cache so the next read decodes the stored columns again. CAttribMeshSet
 * builds its query text from TableName and wraps the row at a given index in a new CAttribMesh on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Converters;


namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// DbTable AttribMesh
  /// </summary>
  public class CAttribMesh : CDbTable
  {
    public Guid AttribMeshID
    {
      get { return GetAttrib("AttribMeshID").Guid; }
      set { GetAttrib("AttribMeshID").Guid = value; }
    }
    public Guid ObjectID
    {
      get { return GetAttrib("ObjectID").Guid; }
      set { GetAttrib("ObjectID").Guid = value; }
    }
    /// <summary>
    /// A null column reads as -1. A setter value outside 0 to 2 stores null, so setting 5 and
    /// reading it back gives -1.
    /// </summary>
    public Int16 MainType
    {
      get 
      { 
        if (GetAttrib("MainType").IsNull)
          return -1;

        return GetAttrib("MainType").Short;
      }
      set 
      {
        switch (value)
        {
          case 0:
          case 1:
          case 2:
            GetAttrib("MainType").Short = value;
            break;
          default:
            GetAttrib("MainType").Value = null;
            break;
        }
      }
    }
    public int PositionNumber
    {
      get { return GetAttrib("PositionNumber").Int; }
      set { GetAttrib("PositionNumber").Int = value; }
    }
    public int PositionNumberCaster
    {
      get { return GetAttrib("PositionNumberCaster").Int; }
      set { GetAttrib("PositionNumberCaster").Int = value; }
    }
    public double MeshLength
    {
      get { return GetAttrib("MeshLength").Double; }
      set { GetAttrib("MeshLength").Double = value; }
    }
    public double MeshWidth
    {
      get { return GetAttrib("MeshWidth").Double; }
      set { GetAttrib("MeshWidth").Double = value; }
    }
    public double MeshWeight
    {
      get { return GetAttrib("MeshWeight").Double; }
      set { GetAttrib("MeshWeight").Double = value; }
    }
    public Guid MeshSteelGradeID
    {
      get { return GetAttrib("MeshSteelGradeID").Guid; }
      set { GetAttrib("MeshSteelGradeID").Guid = value; }
    }
    public Guid MeshTypeID
    {
      get { return GetAttrib("MeshTypeID").Guid; }
      set { GetAttrib("MeshTypeID").Guid = value; }
    }
    /// <summary>
    /// Cache for Points; null means the Points column has not been decoded since the last set.
    /// </summary>
    private List<double> points = null;
    /// <summary>
    /// The getter returns the cached list, so edits to it are not written to the column; assign a
    /// list back to store changes. A null or empty list stores null in the column.
    /// </summary>
    public List<double> Points
    {
      get 
      {
        if (points == null)
        {
          points = Converter_DoubleList.VarBinaryConvertTo(GetAttrib("Points").Binary);
        }

        return points; 
      }
      set
      {
        if (value == null || value.Count == 0)
        {
          GetAttrib("Points").Value = null;
        }
        else
        {
          GetAttrib("Points").Binary = Converter_DoubleList.VarBinaryConvertFrom(value);
        }

        points = null;
      }
    }
    /// <summary>
    /// Cache for SpanVector; the setter resets it to null.
    /// </summary>
    private List<double> spanVector = null;
    /// <summary>
    /// Three columns back this list. Reading gives either all three values in X, Y, Z order or an
    /// empty list when any of the columns is null. Writing needs exactly three items; a list of
    /// two, for example, nulls all three columns. As with Points, edits to the returned list stay
    /// in the cache only.
    /// </summary>
    public List<double> SpanVector
    {
      get 
      {
        if (spanVector == null)
        {
          spanVector = new List<double>(3);

          if (!GetAttrib("SpanVectorX").IsNull && !GetAttrib("SpanVectorY").IsNull && !GetAttrib("SpanVectorZ").IsNull)
          {
            spanVector.Add(GetAttrib("SpanVectorX").Double);
            spanVector.Add(GetAttrib("SpanVectorY").Double);
            spanVector.Add(GetAttrib("SpanVectorZ").Double);
          }
        }
        
        return spanVector; 
      }
      set
      {
        if (value == null || value.Count != 3)
        {
          GetAttrib("SpanVectorX").Value = null;
          GetAttrib("SpanVectorY").Value = null;
          GetAttrib("SpanVectorZ").Value = null;
        }
        else
        {
          GetAttrib("SpanVectorX").Double = value[0];
          GetAttrib("SpanVectorY").Double = value[1];
          GetAttrib("SpanVectorZ").Double = value[2];
        }

        spanVector = null;
      }
    }
    /// <summary>
    /// Zero or negative values are stored as null, so only positive group numbers reach the column.
    /// </summary>
    public int GroupNr
    {
      get { return GetAttrib("GroupNr").Int; }
      set 
      {
        if (value > 0)
        {
          GetAttrib("GroupNr").Int = value;
        }
        else
        {
          GetAttrib("GroupNr").Value = null;
        }
      }
    }
    public int Revision
    {
      get { return GetAttrib("Revision").Int; }
      set { GetAttrib("Revision").Int = value; }
    }

    public CAttribMesh()
      : base()
    {
    }
    public CAttribMesh(CDatabase Database, DataRow row, bool bPopulate)
      : base(Database, row, bPopulate)
    {
    }
    /// <summary>
    /// Sets only the key; every other column keeps the state Init gave it.
    /// </summary>
    public CAttribMesh(CDatabase Database, Guid attribmeshid)
      : base(Database)
    {
      GetAttrib("AttribMeshID").Guid = attribmeshid;
    }
    /// <summary>
    /// Creates a new row with a fresh key from Guid.NewGuid. MainType, Points, SpanVector and
    /// GroupNr go through their property setters, so the null rules above apply to them.
    /// PositionNumberCaster and Revision are left unset.
    /// </summary>
    public CAttribMesh(CDatabase Database, Guid objectid, short mainType, int positionnumber, double length, double width, double weight, Guid steelgradeID, Guid meshID, List<double> points, List<double> spanVector, int groupNr)
      : base(Database)
    {
      GetAttrib("AttribMeshID").Guid = Guid.NewGuid();
      GetAttrib("ObjectID").Guid = objectid;
      MainType = mainType;
      GetAttrib("PositionNumber").Int = positionnumber;
      GetAttrib("MeshLength").Double = length;
      GetAttrib("MeshWidth").Double = width;
      GetAttrib("MeshWeight").Double = weight;
      GetAttrib("MeshSteelGradeID").Guid = steelgradeID;
      GetAttrib("MeshTypeID").Guid = meshID;
      Points = points;
      SpanVector = spanVector;
      GroupNr = groupNr;
    }
    /// <summary>
    /// Sets the table name and registers each column by name and SQL type. These names must match
    /// the strings passed to GetAttrib in the properties.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribMesh";

      AddAttrib(new CDbAttrib("AttribMeshID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
      AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("MainType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("PositionNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("PositionNumberCaster", SqlDbType.Int, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MeshLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MeshWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MeshWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MeshSteelGradeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MeshTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("Points", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("SpanVectorX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("SpanVectorY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("SpanVectorZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("GroupNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }

  }

  // ************************************************************ end of CAttribMesh class

  //***********************************************************
  //***********************************************************
  public class CAttribMeshSet : CDbSet
  {
    public CAttribMesh this[int nIndex]
    {
      get { return (CAttribMesh)GetObject(nIndex); }
    }
    /// <summary>
    /// Wraps the row at nIndex of the loaded DataSet table in a new CAttribMesh on each call, so
    /// two calls with one index return separate objects over the same row.
    /// </summary>
    internal override CDbTable GetObject(int nIndex)
    {
      CAttribMesh cstru = (new CAttribMesh(this.Database, base.DataSet.Tables[TableName].Rows[nIndex], true));
      return cstru;
    }
    internal CAttribMeshSet(CDatabase Database, String csSqlCommand)
      : base(Database)
    {
      CommandText = csSqlCommand;
    }
    public CAttribMeshSet(CDatabase Database)
      : base(Database)
    {
      // Relies on TableName already being set when this body runs; the query loads every row of
      // the table.
      CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribMeshSet(CDatabase Database, Int32 nCount)
      : base(Database)
    {
      // With nCount 10 this gives SELECT TOP 10 * FROM tabAttribMesh.
      CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribMeshSet(CDatabase Database, IDbCommand cmd)
      : base(Database)
    {
      // Uses the supplied command as the select command instead of building CommandText.
      this.objSelectCommand = cmd;
    }
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribMesh";
    }
}
  // ************************************************************ end of CAttribMeshSet class


}
