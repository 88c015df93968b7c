/*
 * Maps one row of tabAttribModellingBody, which holds either body data with material or opening
 * data with macro, fixture and hinge values, depending on which constructor fills it. Enumerated
 * short columns accept only a fixed range and store null otherwise. Strings, Guids and flags store
 * null for empty, Guid.Empty or false, so only meaningful values reach the row. The hinge point
 * and the macro question and answer pair are read and written as groups through Get and Set
 * methods. The macro variables are packed into one binary column through CDbSerialize and cached
 * after the first decode, while CAttribModellingBodySet wraps loaded rows by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// DbTable AttribModellingBody
  /// </summary>
  public class CAttribModellingBody : CDbTable
  {
    public Guid AttribModellingBodyID
    {
      get { return GetAttrib("AttribModellingBodyID").Guid; }
      set { GetAttrib("AttribModellingBodyID").Guid = value; }
    }
    public Guid ObjectID
    {
      get { return GetAttrib("ObjectID").Guid; }
      set { GetAttrib("ObjectID").Guid = value; }
    }
    /// <summary>
    /// Only 0 to 4 are stored; any other value writes null.
    /// </summary>
    public Int16 GeoMode
    {
      get { return GetAttrib("GeoMode").Short; }
      set 
      {
        switch (value)
        {
          case 0:
          case 1:
          case 2:
          case 3:
          case 4:
            GetAttrib("GeoMode").Short = value;
            break;
          default:
            GetAttrib("GeoMode").Value = null;
            break;
        }
      }
    }
    /// <summary>
    /// Only 0 to 3 are stored; any other value writes null.
    /// </summary>
    public Int16 ObjectType
    {
      get { return GetAttrib("ObjectType").Short; }
      set 
      {
        switch (value)
        {
          case 0:
          case 1:
          case 2:
          case 3:
            GetAttrib("ObjectType").Short = value;
            break;
          default:
            GetAttrib("ObjectType").Value = null;
            break;
        }
      }
    }
    /// <summary>
    /// Only 0 to 9 are stored; any other value writes null.
    /// </summary>
    public Int16 SubobjectType
    {
      get { return GetAttrib("SubobjectType").Short; }
      set 
      {
        switch (value)
        {
          case 0:
          case 1:
          case 2:
          case 3:
          case 4:
          case 5:
          case 6:
          case 7:
          case 8:
          case 9:
            GetAttrib("SubobjectType").Short = value;
            break;
          default:
            GetAttrib("SubobjectType").Value = null;
            break;
        } 
      }
    }
    /// <summary>
    /// Null or empty strings are stored as null.
    /// </summary>
    public string Material 
    {
      get { return GetAttrib("Material").String; }
      set 
      { 
        if (string.IsNullOrEmpty(value))
          GetAttrib("Material").Value = null;
        else
          GetAttrib("Material").String = value; 
      }
    }
    /// <summary>
    /// Guid.Empty is stored as null.
    /// </summary>
    public Guid MaterialID
    {
      get { return GetAttrib("MaterialID").Guid; }
      set 
      {
        if (value == Guid.Empty)
          GetAttrib("MaterialID").Value = null;
        else
          GetAttrib("MaterialID").Guid = value; 
      }
    }
    /// <summary>
    /// False is stored as null rather than as a 0 bit, so the column holds either true or null.
    /// </summary>
    public bool IsRestBody
    {
      get { return GetAttrib("IsRestBody").Bit; }
      set 
      {
        if (value)
          GetAttrib("IsRestBody").Bit = value;
        else
          GetAttrib("IsRestBody").Value = null; 
      }
    }
    /// <summary>
    /// Null or empty names are stored as null.
    /// </summary>
    public string OpeningMacroName
    {
      get { return GetAttrib("OpeningMacroName").String; }
      set 
      {
        if (string.IsNullOrEmpty(value))
          GetAttrib("OpeningMacroName").Value = null;
        else
          GetAttrib("OpeningMacroName").String = value; 
      }
    }
    /// <summary>
    /// Guid.Empty is stored as null.
    /// </summary>
    public Guid OpeningFixtureID
    {
      get { return GetAttrib("OpeningFixtureID").Guid; }
      set 
      {
        if (value == Guid.Empty)
          GetAttrib("OpeningFixtureID").Value = null;
        else
          GetAttrib("OpeningFixtureID").Guid = value; 
      }
    }
    /// <summary>
    /// Follows the same rule as IsRestBody: only true is written and false becomes null.
    /// GetOpeningHingePoint depends on this flag.
    /// </summary>
    public bool OpeningHasDoorHinge
    {
      get { return GetAttrib("OpeningHasDoorHinge").Bit; }
      set 
      {
        if (value)
          GetAttrib("OpeningHasDoorHinge").Bit = value;
        else
          GetAttrib("OpeningHasDoorHinge").Value = null;
      }
    }
    /// <summary>
    /// Returns true with the three coordinates only when the hinge flag is set and all three
    /// columns are non-null. Otherwise it sets every output to 0.0 and returns false.
    /// </summary>
    public bool GetOpeningHingePoint(out double pointX, out double pointY, out double pointZ)
    {
      if (!OpeningHasDoorHinge ||
          CDbTools.IsNull(GetAttrib("OpeningHingePointX").Value) ||
          CDbTools.IsNull(GetAttrib("OpeningHingePointY").Value) ||
          CDbTools.IsNull(GetAttrib("OpeningHingePointZ").Value))
      {
        pointX = 0.0;
        pointY = 0.0;
        pointZ = 0.0;
        return false;
      }

      pointX = GetAttrib("OpeningHingePointX").Double;
      pointY = GetAttrib("OpeningHingePointY").Double;
      pointZ = GetAttrib("OpeningHingePointZ").Double;
      return true;
    }
    /// <summary>
    /// Writes all three coordinates without touching OpeningHasDoorHinge, so GetOpeningHingePoint
    /// still returns false until that flag is true.
    /// </summary>
    public void SetOpeningHingePoint(double pointX, double pointY, double pointZ)
    {
      GetAttrib("OpeningHingePointX").Double = pointX;
      GetAttrib("OpeningHingePointY").Double = pointY;
      GetAttrib("OpeningHingePointZ").Double = pointZ;
    }
    /// <summary>
    /// Only 0 and 1 are stored; any other value writes null.
    /// </summary>
    public Int16 OpeningInformation
    {
      get { return GetAttrib("OpeningInformation").Short; }
      set 
      {
        switch (value)
        {
          case 0:
          case 1:
            GetAttrib("OpeningInformation").Short = value;
            break;
          default:
            GetAttrib("OpeningInformation").Value = null;
            break;
        } 
      }
    }
    /// <summary>
    /// Always returns true; the out strings carry whatever the two columns hold.
    /// </summary>
    public bool GetOpeningMacroQA(out string questions, out string answers)
    {
      questions = GetAttrib("OpeningMacroQuestions").String;
      answers = GetAttrib("OpeningMacroAnswers").String;

      return true;
    }
    /// <summary>
    /// Keeps the two columns as a pair: if either argument is null or empty, both columns are set
    /// to null.
    /// </summary>
    public void SetOpeningMacroQA(string questions, string answers)
    {
      if (string.IsNullOrEmpty(questions) || string.IsNullOrEmpty(answers))
      {
        GetAttrib("OpeningMacroQuestions").Value = null;
        GetAttrib("OpeningMacroAnswers").Value = null;
      }
      else
      {
        GetAttrib("OpeningMacroQuestions").String = questions;
        GetAttrib("OpeningMacroAnswers").String = answers;
      }
    }
    /// <summary>
    /// Cache for OpeningMacroVariables; null means the column has not been decoded since the last
    /// set, or it held no data.
    /// </summary>
    List<double> macroVariables = null;
    /// <summary>
    /// Get and Set Macro Variables.
    /// Macro Variables supported: double only.
    /// </summary>
    public List<double> OpeningMacroVariables
    {
      get
      {
        if (macroVariables == null)
        {
          // When the column is null the getter returns null without caching, so each read checks
          // the column again.
          byte[] buffer = GetAttrib("OpeningMacroVariables").Binary;
          if (buffer != null)
          {
            macroVariables = new List<double>();
            double variable = 0;
            CDbSerialize cstru = new CDbSerialize(buffer, false);
            // Reads one double per pass while a whole double remains; a 20-byte buffer yields two
            // values and leaves the last 4 bytes unread.
            while (cstru.Position + sizeof(double) <= cstru.Length)
            {
              cstru.Read(ref variable);
              macroVariables.Add(variable);
            }
            cstru = null;
          }
          else return macroVariables;
        }
        return macroVariables;
      }
      set
      {
        // A null or empty list clears the column. Otherwise each value is written in list order
        // and the resulting buffer is stored.
        if (value == null || value.Count == 0)
        {
          GetAttrib("OpeningMacroVariables").Value = null;
        }
        else
        {
          CDbSerialize cstru = new CDbSerialize();
          for (int i = 0; i < value.Count; i++)
          {
            cstru.Write(value[i]);
          }
          GetAttrib("OpeningMacroVariables").Binary = cstru.GetBuffer();
          cstru = null;
        }
        // Clears the cache so the next read decodes the newly stored buffer.
        macroVariables = null;
      }
    }

    public CAttribModellingBody(CDatabase Database, DataRow row, bool bPopulate)
      : base(Database, row, bPopulate)
    {
    }
    /// <summary>
    /// Builds a new body row with a fresh key. Every value passes through its property setter, so
    /// out-of-range types, an empty material, Guid.Empty and false are stored as null.
    /// </summary>
    public CAttribModellingBody(CDatabase database, Guid objectID, Int16 geoMode, Int16 objectType, Int16 subobjectType, string materialName, Guid materialID, bool isRestBody)
      : base(database)
    {
      this.AttribModellingBodyID = Guid.NewGuid();
      this.ObjectID = objectID;
      this.GeoMode = geoMode;
      this.ObjectType = objectType;
      this.SubobjectType = subobjectType;
      this.Material = materialName;
      this.MaterialID = materialID;
      this.IsRestBody = isRestBody;
    }
    /// <summary>
    /// Builds a new opening row with a fresh key and leaves the material columns unset. The hinge
    /// point is written only when openingHasDoorHinge is true, which keeps coordinates out of rows
    /// without a hinge.
    /// </summary>
    public CAttribModellingBody(CDatabase database, Guid objectID, Int16 geoMode, Int16 objectType, Int16 subobjectType, string openingMacroName, Guid openingFixtureID, bool openingHasDoorHinge, double openingHingePointX, double openingHingePointY, double openingHingePointZ, Int16 openingInformation, string openingMacroQuestions, string openingMacroAnswers, List<double> openingMacroVariables)
      : base(database)
    {
      this.AttribModellingBodyID = Guid.NewGuid();
      this.ObjectID = objectID;
      this.GeoMode = geoMode;
      this.ObjectType = objectType;
      this.SubobjectType = subobjectType;
      this.OpeningMacroName = openingMacroName;
      this.OpeningFixtureID = openingFixtureID;
      this.OpeningHasDoorHinge = openingHasDoorHinge;
      if (openingHasDoorHinge)
      {
        this.SetOpeningHingePoint(openingHingePointX, openingHingePointY, openingHingePointZ);
      }
      this.OpeningInformation = openingInformation;
      this.SetOpeningMacroQA(openingMacroQuestions, openingMacroAnswers);
      this.OpeningMacroVariables = openingMacroVariables;
    }
    /// <summary>
    /// Registers each column with its name and SQL type; these names must match the strings used in
    /// GetAttrib.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribModellingBody";

      AddAttrib(new CDbAttrib("AttribModellingBodyID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
      AddAttrib(new CDbAttrib("GeoMode", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("ObjectType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("SubobjectType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("Material", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("MaterialID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("IsRestBody", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningMacroName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningFixtureID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningHasDoorHinge", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningHingePointX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningHingePointY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningHingePointZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningInformation", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningMacroQuestions", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningMacroAnswers", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("OpeningMacroVariables", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
    }

  }

  // ************************************************************ end of CAttribModellingBody class

  //***********************************************************
  //***********************************************************
  public class CAttribModellingBodySet : CDbSet
  {
    public CAttribModellingBody this[int nIndex]
    {
      get { return (CAttribModellingBody)GetObject(nIndex); }
    }
    /// <summary>
    /// Each call wraps the row at nIndex in a new CAttribModellingBody.
    /// </summary>
    internal override CDbTable GetObject(int nIndex)
    {
      CAttribModellingBody cstru = (new CAttribModellingBody(this.Database, base.DataSet.Tables[TableName].Rows[nIndex], true));
      return cstru;
    }
    /// <summary>
    /// The only constructor, so the caller must supply the full query text.
    /// </summary>
    internal CAttribModellingBodySet(CDatabase Database, String csSqlCommand)
      : base(Database)
    {
      CommandText = csSqlCommand;
    }
    protected override void Init()
    {
      base.Init();

      TableName = "tabAttribModellingBody";
    }
  }
  // ************************************************************ end of CAttribModellingBodySet class


}
