/*
 * Exposes one row of a template hierarchy result as a read-only object carrying relation data:
 * parent type, the relation key, the related object's key and name, and the relation name. Init
 * registers RelationID as the primary key, plus RelationObjectID, RelationObjectName and
 * RelationName, and each property reads or writes its attribute by name. The only constructor is
 * internal and takes an existing DataRow, so instances come from code in this assembly such as
 * CViewTemplateHierarchySet.GetObject. Update and Delete throw NotSupportedException.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  public class CViewTemplateHierarchyElement : CDbTableEx 
  {
    #region Variables

    public string ParentType
    {
      get
      {return GetAttrib("ParentType").String;}
      set
      {GetAttrib("ParentType").String = value;}
    }

    /// <summary>
    /// RelationID is the attribute Init registers as PKEY, so it is the key of each element rather
    /// than RelationObjectID.
    /// </summary>
    public Guid RelationID
    {
      get
      {return GetAttrib("RelationID").Guid;}
      set
      {GetAttrib("RelationID").Guid = value;}
    }

    public Guid RelationObjectID
    {
      get
      {return GetAttrib("RelationObjectID").Guid;}
      set
      {GetAttrib("RelationObjectID").Guid = value;}
    }

    public string RelationObjectName
    {
      get
      {return GetAttrib("RelationObjectName").String;}
      set
      {GetAttrib("RelationObjectName").String = value;}
    }

    public string RelationName
    {
      get
      {return GetAttrib("RelationName").String;}
      set
      {GetAttrib("RelationName").String = value;}
    }
    #endregion

    /// <summary>
    /// Only row-based construction exists, so every element is tied to a DataRow of a loaded
    /// result.
    /// </summary>
    internal CViewTemplateHierarchyElement (CDatabase Database, DataRow row, bool bPopulate) :
            base (Database, row, bPopulate) {}

    
    public override void Update ()
    {
      // Refused like Delete, because the element only reflects a query result.
      throw new NotSupportedException ("This is read only object!");
    }

    //---------------------------------------------------------------------
    /// <remarks>
    /// Überladene Methode im CDbTable<br>
    /// </remarks>
    public override void Delete ()
    {
      throw new NotSupportedException ("This is read only object!");
    }

    #region private Methoden

    ///<summary>
    /// Initialisierung
    ///</summary>
    /// <remarks>
    /// Überladene Methode im CDbTable<br>
    /// </remarks>
    protected override void Init() 
    {
      base.Init();

      // Both Guid columns are registered as UniqueIdentifier, which matches the Guid accessors of
      // RelationID and RelationObjectID.
      AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
      AddAttrib(new CDbAttrib("RelationObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
      // RelationObjectName is registered as NVarChar, matching the property that reads and writes it as
      // a string.
      AddAttrib(new CDbAttrib("RelationObjectName" , SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      AddAttrib(new CDbAttrib("RelationName" , SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
    }
    #endregion
}
}
