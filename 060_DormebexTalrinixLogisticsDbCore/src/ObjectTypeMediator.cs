/*
 * Caches per-object-type metadata, read once from the database's object type set, and answers
 * lookups by object name: the attribute flag string, a resource name ID and a free-attribute bit
 * number. The flag string of a type becomes an AttributeCheckList. Each set flag then appends
 * either an attribute table name with its set type, or a fresh table instance, to lists the caller
 * passes in. Three dictionaries keyed by object name hold the data. Clear empties two of them and
 * Dispose also nulls those two, so lookups on those maps must come before Dispose. Unknown
 * non-null names give fallback values instead of exceptions.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System;
  using Microsoft.SqlServer.Types;

  using System.Collections.Generic;

  /// <summary>
  /// Allgemeine Informationen zu einer Objektklasse.
  /// </summary>
  public class ObjectTypeMediator
  {
    /// <summary>
    /// Maps object name to the raw attribute flag string. GetAttributeFlag reads it and
    /// GetObjectNames exposes its keys.
    /// </summary>
    private Dictionary<string, string> m_Dictionary;
    /// <summary>
    /// Maps object name to resource name ID, read by GetResourceNameID.
    /// </summary>
    private Dictionary<string, string> m_Resources;
    /// <summary>
    /// Maps object name to free-attribute bit number. It is searched both ways: by name in
    /// GetFreeAttribBitNumber and by value in GetObjectNameFromBitNr. Clear and Dispose leave this
    /// map filled.
    /// </summary>
    private Dictionary<string, int> m_BitNr;

    /// <summary>
    /// A fixed set of six object names offered for property definitions. It does not come from the
    /// database, and the same list instance is handed out on every call.
    /// </summary>
    private List<string> m_PropertyDefnition = new List<string>() { "Project", "Element", "Address", "State", "Phase", "FreeAttrib" };

    private CDatabase m_database;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ObjectTypeMediator"/> class.
    /// </summary>
    /// <param name="Database">Die CAD-Datenbank.</param>
    public ObjectTypeMediator(CDatabase Database)
    {
      this.m_database = (CDatabase)Database;
      // The set is read only here, so later changes in the database are not seen by this instance.
      CObjectTypeSet ObjectTypeSet = Database.GetObjectTypeSet();

      // Each map is sized to the set's count, so filling it in the loop needs no regrowth.
      m_Dictionary = new Dictionary<string, string>(ObjectTypeSet.Count);
      m_Resources = new Dictionary<string, string>(ObjectTypeSet.Count);
      m_BitNr = new Dictionary<string, int>(ObjectTypeSet.Count);

      for (int i = 0; i < ObjectTypeSet.Count; i++)
      {
        CObjectType ObjectType = ObjectTypeSet[i];
        // Dictionary.Add throws ArgumentException if two object types share a name, and
        // ArgumentNullException for a null name, so construction fails rather than keeping one of
        // them. After a successful construction the three maps hold the same keys until Clear is
        // called.
        m_Dictionary.Add(ObjectType.ObjectName, ObjectType.AttributeFlag);
        m_Resources.Add(ObjectType.ObjectName, ObjectType.ResourceNameID);
        m_BitNr.Add(ObjectType.ObjectName, ObjectType.FreeAttribBitNumber);
      }
    }

    /// <summary>
    /// Clear the Type and Resource Dictionaries of the <see cref="ObjectTypeMediator"/> class.
    /// </summary>
    public void Clear()
    {
      // Only the flag and resource maps are emptied. The bit-number map keeps its entries, so bit
      // lookups still answer after Clear while flag lookups return the fallback string.
      m_Dictionary.Clear();
      m_Resources.Clear();
    }

    /// <summary>
    /// Wandelt den String des Attributflags eines Objekttyps in eine für den Client verwertbare Liste um.
    /// </summary>
    /// <param name="objectName">Name des Objekttyps.</param>
    /// <returns>Struktur mit den Attributtypinformationen.</returns>
    public AttributeCheckList GetAttributeFlag(string objectName)
    {
      // Fallback flag string, used when the name is unknown, the stored flag is null or empty, or
      // it lacks the 0x prefix. AttributeCheckList receives whichever string is chosen, unchanged.
      string attribFlag = "0xFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
      string m_AttribFlags;
      // On a miss, TryGetValue leaves m_AttribFlags null, so a missing name and a null stored flag
      // both reach the fallback. A null objectName throws ArgumentNullException here.
      if (m_Dictionary.TryGetValue(objectName, out m_AttribFlags))
      {
        if (!String.IsNullOrEmpty(m_AttribFlags))
        {
          // Only the lower-case prefix is accepted, so a stored value such as 0X1F falls back to
          // the default string.
          if (m_AttribFlags.StartsWith("0x"))
          {
            attribFlag = m_AttribFlags;
          }
        }
      }

      // A new AttributeCheckList is built on every call; nothing is cached between calls.
      return new AttributeCheckList(attribFlag);
    }

    /// <summary>
    /// Liefert die Tabellen/Type zurück, die für ein bestimmtes Objekt von Bedeutung sind.
    /// </summary>
    /// <param name="objectName">Name des Objekttyps.</param>
    public void GetAttributeTablesTypes(string objectName, ref List<string> tables, ref List<System.Type> types)
    {
      // Entries are appended in pairs, in the fixed order of the checks below. If both lists start
      // with the same count, tables[i] names the table that types[i] holds. The lists are not
      // cleared first, and both must be non-null.
      AttributeCheckList attribCheckList = GetAttributeFlag(objectName);

      // Worked case: if only FlagGeneral and FlagPhase are set, tables gains tabAttribGeneral then
      // tabAttribPhase, and types gains CAttribGeneralSet then CAttribPhaseSet.
      if (attribCheckList.FlagGeneral)
      {
        tables.Add("tabAttribGeneral");
        types.Add(typeof(CAttribGeneralSet));
      }

      if (attribCheckList.FlagAttrib)
      {
        tables.Add("tabAttribAttrib");
        types.Add(typeof(CAttribAttribSet));
      }

      if (attribCheckList.FlagIntAttrib)
      {
        tables.Add("tabAttribIntAttrib");
        types.Add(typeof(CAttribIntAttribSet));
      }

      if (attribCheckList.FlagDoubleAttrib)
      {
        tables.Add("tabAttribDoubleAttrib");
        types.Add(typeof(CAttribDoubleAttribSet));
      }

      if (attribCheckList.FlagStringAttrib)
      {
        tables.Add("tabAttribStringAttrib");
        types.Add(typeof(CAttribStringAttribSet));
      }

      if (attribCheckList.FlagGuidAttrib)
      {
        tables.Add("tabAttribGuidAttrib");
        types.Add(typeof(CAttribGuidAttribSet));
      }

      if (attribCheckList.FlagDatetimeAttrib)
      {
        tables.Add("tabAttribDatetimeAttrib");
        types.Add(typeof(CAttribDatetimeAttribSet));
      }

      if (attribCheckList.FlagBinaryAttrib)
      {
        tables.Add("tabAttribBinaryAttrib");
        types.Add(typeof(CAttribBinaryAttribSet));
      }

      if (attribCheckList.FlagGeometry)
      {
        tables.Add("tabAttribGeometry");
        types.Add(typeof(CAttribGeometrySet));
      }

      if (attribCheckList.FlagPicture)
      {
        tables.Add("tabAttribPicture");
        types.Add(typeof(CAttribPictureSet));
      }

      if (attribCheckList.FlagElement)
      {
        tables.Add("tabAttribElement");
        types.Add(typeof(CAttribElementSet));
      }

      if (attribCheckList.FlagElementState)
      {
        tables.Add("tabAttribElementState");
        types.Add(typeof(CAttribElementStateSet));
      }

      if (attribCheckList.FlagExtraFiles)
      {
        tables.Add("tabAttribExtraFiles");
        types.Add(typeof(CAttribExtraFilesSet));
      }

      if (attribCheckList.FlagReinforcement)
      {
        tables.Add("tabAttribReinforcement");
        types.Add(typeof(CAttribReinforcementSet));
      }

      if (attribCheckList.FlagElementPrecast)
      {
        tables.Add("tabAttribElementPrecast");
        types.Add(typeof(CAttribElementPrecastSet));
      }

      if (attribCheckList.FlagPlan)
      {
        tables.Add("tabAttribPlan");
        types.Add(typeof(CAttribPlanSet));
      }

      if (attribCheckList.FlagMatrixElement)
      {
        tables.Add("tabAttribMatrixElement");
        types.Add(typeof(CAttribMatrixElementSet));
      }

      if (attribCheckList.FlagPhase)
      {
        tables.Add("tabAttribPhase");
        types.Add(typeof(CAttribPhaseSet));
      }

      if (attribCheckList.FlagPhaseElement)
      {
        tables.Add("tabAttribPhaseElement");
        types.Add(typeof(CAttribPhaseElementSet));
      }

      if (attribCheckList.FlagState)
      {
        tables.Add("tabAttribState");
        types.Add(typeof(CAttribStateSet));
      }

      if (attribCheckList.FlagDormerio)
      {
        tables.Add("tabAttribDormerio");
        types.Add(typeof(CAttribDormerioSet));
      }

      if (attribCheckList.FlagProject)
      {
        tables.Add("tabAttribProject");
        types.Add(typeof(CAttribProjectSet));
      }

      if (attribCheckList.FlagAddress)
      {
        tables.Add("tabAttribAddress");
        types.Add(typeof(CAttribAddressSet));
      }

      if (attribCheckList.FlagType)
      {
        tables.Add("tabAttribType");
        types.Add(typeof(CAttribTypeSet));
      }

      if (attribCheckList.FlagBendingShape)
      {
        tables.Add("tabAttribBendingShape");
        types.Add(typeof(CAttribBendingShapeSet));
      }

      if (attribCheckList.FlagEdge)
      {
        tables.Add("tabAttribEdge");
        types.Add(typeof(CAttribEdgeSet));
      }

      if (attribCheckList.FlagCatBedplate)
      {
        // Here the table name puts its words in a different order from the flag and type names, so
        // a text search for one spelling will not find the other.
        tables.Add("tabAttribBedplateCat");
        types.Add(typeof(CAttribBedPlateCatSet));
      }

      if (attribCheckList.FlagFixture)
      {
        tables.Add("tabAttribFixture");
        types.Add(typeof(CAttribFixtureSet));
      }

      if (attribCheckList.FlagSlabPart)
      {
        tables.Add("tabAttribSlabPart");
        types.Add(typeof(CAttribSlabPartSet));
      }

      if (attribCheckList.FlagProductionFacility)
      {
        tables.Add("tabAttribProductionFacility");
        types.Add(typeof(CAttribProductionFacilitySet));
      }

      if (attribCheckList.FlagPlanningUnit)
      {
        tables.Add("tabAttribPlanningUnit");
        types.Add(typeof(CAttribPlanningUnitSet));
      }

      if (attribCheckList.FlagFreeAttrib)
      {
        tables.Add("tabAttribFreeAttrib");
        types.Add(typeof(CAttribFreeAttribSet));
      }

      if (attribCheckList.FlagLeafPrecast)
      {
        tables.Add("tabAttribLeafPrecast");
        types.Add(typeof(CAttribLeafPrecastSet));
      }

      if (attribCheckList.FlagStirrupCage)
      {
        tables.Add("tabAttribStirrupCage");
        types.Add(typeof(CAttribStirrupCageSet));
      }

      if (attribCheckList.FlagMesh)
      {
        tables.Add("tabAttribMesh");
        types.Add(typeof(CAttribMeshSet));
      }

      if (attribCheckList.FlagGirder)
      {
        tables.Add("tabAttribGirder");
        types.Add(typeof(CAttribGirderSet));
      }

      if (attribCheckList.FlagReinforcementResults)
      {
        tables.Add("tabAttribReinforcementResults");
        types.Add(typeof(CAttribReinforcementResultsSet));
      }

      if (attribCheckList.FlagReinforcementLevel)
      {
        tables.Add("tabAttribReinforcementLevel");
        types.Add(typeof(CAttribReinforcementLevelSet));
      }

      if (attribCheckList.FlagProposalValue)
      {
        tables.Add("tabAttribProposalValue");
        types.Add(typeof(CAttribProposalValueSet));
      }

      if (attribCheckList.FlagMaterialElement)
      {
        tables.Add("tabAttribMaterialElement");
        types.Add(typeof(CAttribMaterialElementSet));
      }

      if (attribCheckList.FlagCommConnection)
      {
        tables.Add("tabAttribCommConnection");
        types.Add(typeof(CAttribCommConnectionSet));
      }

      if (attribCheckList.FlagDataExport)
      {
        tables.Add("tabAttribDataExport");
        types.Add(typeof(CAttribDataExportSet));
      }

      if (attribCheckList.FlagCommunicationApp)
      {
        tables.Add("tabAttribCommunicationApp");
        types.Add(typeof(CAttribCommunicationAppSet));
      }

      if (attribCheckList.FlagShift)
      {
        tables.Add("tabAttribShift");
        types.Add(typeof(CAttribShiftSet));
      }

      if (attribCheckList.FlagRole)
      {
        tables.Add("tabAttribRole");
        types.Add(typeof(CAttribRoleSet));
      }

      if (attribCheckList.FlagProductType)
      {
        tables.Add("tabAttribProductType");
        types.Add(typeof(CAttribProductTypeSet));
      }

      if (attribCheckList.FlagPlanningUnitBed)
      {
        tables.Add("tabAttribPlanningUnitBed");
        types.Add(typeof(CAttribPlanningUnitBedSet));
      }

      if (attribCheckList.FlagImage)
      {
        tables.Add("tabAttribImage");
        types.Add(typeof(CAttribImageSet));
      }
      if (attribCheckList.FlagMandant)
      {
        tables.Add("tabAttribMandant");
        types.Add(typeof(CAttribMandantSet));
      }

      // Each file export table from here on has its own flag, so an object type can enable any mix
      // of them independently.
      if (attribCheckList.FlagFileExport)
      {
        tables.Add("tabAttribFileExport");
        types.Add(typeof(CAttribFileExportSet));
      }

      if (attribCheckList.FlagFileExportGeometryMirroring)
      {
        tables.Add("tabAttribFileExportGeometryMirroring");
        types.Add(typeof(CAttribFileExportGeometryMirroringSet));
      }

      if (attribCheckList.FlagFileExportReinforcementBundling)
      {
        tables.Add("tabAttribFileExportReinforcementBundling");
        types.Add(typeof(CAttribFileExportReinforcementBundlingSet));
      }

      if (attribCheckList.FlagFileExportReinforcementPlacement)
      {
        tables.Add("tabAttribFileExportReinforcementPlacement");
        types.Add(typeof(CAttribFileExportReinforcementPlacementSet));
      }

      if (attribCheckList.FlagFileExportSorting)
      {
        tables.Add("tabAttribFileExportSorting");
        types.Add(typeof(CAttribFileExportSortingSet));
      }

      if (attribCheckList.FlagFileExportSortingAdditionalParameters)
      {
        tables.Add("tabAttribFileExportSortingAdditionalParameters");
        types.Add(typeof(CAttribFileExportSortingAdditionalParametersSet));
      }

      if (attribCheckList.FlagFileExportReinforcementFilter)
      {
        tables.Add("tabAttribFileExportReinforcementFilter");
        types.Add(typeof(CAttribFileExportReinforcementFilterSet));
      }

      if (attribCheckList.FlagFileExportReinforcementSpacer)
      {
        tables.Add("tabAttribFileExportReinforcementSpacer");
        types.Add(typeof(CAttribFileExportReinforcementSpacerSet));
      }

      if (attribCheckList.FlagFileExportReinforcementSystem)
      {
        tables.Add("tabAttribFileExportReinforcementSystem");
        types.Add(typeof(CAttribFileExportReinforcementSystemSet));
      }

      if (attribCheckList.FlagFileExportElementGeometry)
      {
        tables.Add("tabAttribFileExportElementGeometry");
        types.Add(typeof(CAttribFileExportElementGeometrySet));
      }

      if (attribCheckList.FlagFileExportLineAttributes)
      {
        tables.Add("tabAttribFileExportLineAttributes");
        types.Add(typeof(CAttribFileExportLineAttributesSet));
      }

      if (attribCheckList.FlagFileExportWallPanel)
      {
        tables.Add("tabAttribFileExportWallPanel");
        types.Add(typeof(CAttribFileExportWallPanelSet));
      }

      if (attribCheckList.FlagFileExportFixtures)
      {
        tables.Add("tabAttribFileExportFixtures");
        types.Add(typeof(CAttribFileExportFixturesSet));
      }

      if (attribCheckList.FlagFileExportElementDataGeneral)
      {
        tables.Add("tabAttribFileExportElementDataGeneral");
        types.Add(typeof(CAttribFileExportElementDataGeneralSet));
      }

      if (attribCheckList.FlagFileExportProductCodes)
      {
        tables.Add("tabAttribFileExportProductCodes");
        types.Add(typeof(CAttribFileExportProductCodesSet));
      }

      if (attribCheckList.FlagFileExportReinforcement)
      {
        tables.Add("tabAttribFileExportReinforcement");
        types.Add(typeof(CAttribFileExportReinforcementSet));
      }

      if (attribCheckList.FlagFileExportLatticeGirders)
      {
        tables.Add("tabAttribFileExportLatticeGirders");
        types.Add(typeof(CAttribFileExportLatticeGirdersSet));
      }

      if (attribCheckList.FlagResource)
      {
        tables.Add("tabAttribResource");
        types.Add(typeof(CAttribResourceSet));
      }

      if (attribCheckList.FlagHumanResource)
      {
        tables.Add("tabAttribHumanResource");
        types.Add(typeof(CAttribHumanResourceSet));
      }

      if (attribCheckList.FlagAction)
      {
        tables.Add("tabAttribAction");
        types.Add(typeof(CAttribActionSet));
      }

      if (attribCheckList.FlagCondition)
      {
        tables.Add("tabAttribCondition");
        types.Add(typeof(CAttribConditionSet));
      }

      if (attribCheckList.FlagActionCondition)
      {
        // The table name is plural while the flag name is singular.
        tables.Add("tabAttribActionConditions");
        types.Add(typeof(CAttribActionConditionsSet));
      }

      // From here on, the IFC property set entries and the object log add the type itself rather
      // than a type ending in Set. GetPropertyTables instantiates these same types.
      if (attribCheckList.FlagIFCCommonPset)
      {
        tables.Add("tabAttribIFCCommonPset");
        types.Add(typeof(CAttribIFCCommonPset));
      }

      if (attribCheckList.FlagIFCFootingPset)
      {
        tables.Add("tabAttribIFCFootingPset");
        types.Add(typeof(CAttribIFCFootingPset));
      }

      if (attribCheckList.FlagIFCSlabWallPset)
      {
        tables.Add("tabAttribIFCSlabWallPset");
        types.Add(typeof(CAttribIFCSlabWallPset));
      }

      if (attribCheckList.FlagIFCBeamPset)
      {
        tables.Add("tabAttribIFCBeamPset");
        types.Add(typeof(CAttribIFCBeamPset));
      }

      if (attribCheckList.FlagIFCSlabCurtainWallPset)
      {
        tables.Add("tabAttribIFCSlabCurtainWallPset");
        types.Add(typeof(CAttribIFCSlabCurtainWallPset));
      }

      if (attribCheckList.FlagIFCRoofPset)
      {
        tables.Add("tabAttribIFCRoofPset");
        types.Add(typeof(CAttribIFCRoofPset));
      }

      if (attribCheckList.FlagIFCStairPset)
      {
        tables.Add("tabAttribIFCStairPset");
        types.Add(typeof(CAttribIFCStairPset));
      }

      if (attribCheckList.FlagIFCRampRailingPset)
      {
        tables.Add("tabAttribIFCRampRailingPset");
        types.Add(typeof(CAttribIFCRampRailingPset));
      }

      if (attribCheckList.FlagIFCWindowDoorPset)
      {
        tables.Add("tabAttribIFCWindowDoorPset");
        types.Add(typeof(CAttribIFCWindowDoorPset));
      }

      if (attribCheckList.FlagIFCDoorPset)
      {
        tables.Add("tabAttribIFCDoorPset");
        types.Add(typeof(CAttribIFCDoorPset));
      }

      if (attribCheckList.FlagIFCCoveringPset)
      {
        tables.Add("tabAttribIFCCoveringPset");
        types.Add(typeof(CAttribIFCCoveringPset));
      }

      if (attribCheckList.FlagIFCSpacePset)
      {
        tables.Add("tabAttribIFCSpacePset");
        types.Add(typeof(CAttribIFCSpacePset));
      }

      if (attribCheckList.FlagIFCSitePset)
      {
        tables.Add("tabAttribIFCSitePset");
        types.Add(typeof(CAttribIFCSitePset));
      }

      if (attribCheckList.FlagIFCBuildingStoreyPset)
      {
        tables.Add("tabAttribIFCBuildingStoreyPset");
        types.Add(typeof(CAttribIFCBuildingStoreyPset));
      }

      if (attribCheckList.FlagIFCBuildingPset)
      {
        tables.Add("tabAttribIFCBuildingPset");
        types.Add(typeof(CAttribIFCBuildingPset));
      }

      if (attribCheckList.FlagIFCStoreyPset)
      {
        tables.Add("tabAttribIFCStoreyPset");
        types.Add(typeof(CAttribIFCStoreyPset));
      }

      // The object log is checked last, so when its flag is set its entry ends both lists.
      if (attribCheckList.FlagObjectLog)
      {
        tables.Add("tabAttribObjectLog");
        types.Add(typeof(CAttribObjectLog));
      }
    }


    /// <summary>
    /// Liefert die Tabellen/Typen zurueck, die fuer ein Property interesant sind
    /// </summary>
    public void GetAttributeTablesTypesForProperty(string objectName, ref List<CDbTable> types)
    {
      // Same as the overload that takes a check list, but it always derives the flags from the
      // object name.
      AttributeCheckList attribCheckList = GetAttributeFlag(objectName);
      GetPropertyTables(attribCheckList, ref types);
    }

    /// <summary>
    /// Liefert die Tabellen/Typen zurueck, die fuer ein Property interesant sind
    /// </summary>
    public void GetAttributeTablesTypesForProperty(string objectName, Guid type, AttributeCheckList checkList, ref List<CDbTable> types)
    {
      // A caller that already holds a check list can pass it to skip reparsing the flag string.
      // Passing null falls back to the list for objectName.
      if (checkList == null)
      {
        checkList = GetAttributeFlag(objectName);
      }
      GetPropertyTables(checkList, ref types);
    }

    /// <summary>
    /// Gibt die fuer das Property interessanten Tabellen zurueck
    /// </summary>
    public void GetPropertyTables(AttributeCheckList checkList, ref List<CDbTable> types)
    {
      // Appends one new table instance per set flag, without clearing the list; checkList must be
      // non-null. Only a subset of the flags from GetAttributeTablesTypes is checked, so
      // FlagAttrib, FlagPicture and FlagPlan, for example, add nothing. The shared flags keep the
      // same relative order in both methods.
      if (checkList.FlagGeneral)
      {
        types.Add(new CAttribGeneral());
      }

      if (checkList.FlagIntAttrib)
      {
        types.Add(new CAttribIntAttrib());
      }

      if (checkList.FlagDoubleAttrib)
      {
        types.Add(new CAttribDoubleAttrib());
      }

      if (checkList.FlagStringAttrib)
      {
        types.Add(new CAttribStringAttrib());
      }

      if (checkList.FlagGuidAttrib)
      {
        types.Add(new CAttribGuidAttrib());
      }

      if (checkList.FlagDatetimeAttrib)
      {
        types.Add(new CAttribDatetimeAttrib());
      }

      if (checkList.FlagBinaryAttrib)
      {
        types.Add(new CAttribBinaryAttrib());
      }

      if (checkList.FlagGeometry)
      {
        types.Add(new CAttribGeometry());
      }

      if (checkList.FlagElement)
      {
        types.Add(new CAttribElement());
      }

      if (checkList.FlagElementState)
      {
        types.Add(new CAttribElementState());
      }

      if (checkList.FlagReinforcement)
      {
        types.Add(new CAttribReinforcement());
      }

      if (checkList.FlagElementPrecast)
      {
        types.Add(new CAttribElementPrecast());
      }

      if (checkList.FlagPhase)
      {
        types.Add(new CAttribPhase());
      }

      if (checkList.FlagState)
      {
        types.Add(new CAttribState());
      }

      if (checkList.FlagProject)
      {
        types.Add(new CAttribProject());
      }

      if (checkList.FlagAddress)
      {
        types.Add(new CAttribAddress());
      }

      if (checkList.FlagBendingShape)
      {
        types.Add(new CAttribBendingShape());
      }

      if (checkList.FlagEdge)
      {
        types.Add(new CAttribEdge());
      }

      if (checkList.FlagCatBedplate)
      {
        types.Add(new CAttribBedPlateCat());
      }

      if (checkList.FlagFixture)
      {
        types.Add(new CAttribFixture());
      }

      if (checkList.FlagSlabPart)
      {
        types.Add(new CAttribSlabPart());
      }

      if (checkList.FlagFreeAttrib)
      {
        types.Add(new CAttribFreeAttrib());
      }

      if (checkList.FlagLeafPrecast)
      {
        types.Add(new CAttribLeafPrecast());
      }

      if (checkList.FlagStirrupCage)
      {
        types.Add(new CAttribStirrupCage());
      }

      if (checkList.FlagMesh)
      {
        types.Add(new CAttribMesh());
      }

      if (checkList.FlagGirder)
      {
        types.Add(new CAttribGirder());
      }

      if (checkList.FlagReinforcementResults)
      {
        types.Add(new CAttribReinforcementResults());
      }

      if (checkList.FlagReinforcementLevel)
      {
        types.Add(new CAttribReinforcementLevel());
      }

      if (checkList.FlagMaterialElement)
      {
        types.Add(new CAttribMaterialElement());
      }

      if (checkList.FlagRole)
      {
        types.Add(new CAttribRole()); 
      }

      if (checkList.FlagProductType)
      {
        types.Add(new CAttribProductType());
      }

      if (checkList.FlagPlanningUnitBed)
      {
        types.Add(new CAttribPlanningUnitBed());
      }

      // The IFC property sets and the object log are also property tables, added in the same order
      // as in GetAttributeTablesTypes.
      if (checkList.FlagIFCCommonPset)
      {
        types.Add(new CAttribIFCCommonPset()); 
      }

      if (checkList.FlagIFCFootingPset)
      {
        types.Add(new CAttribIFCFootingPset());
      }

      if (checkList.FlagIFCSlabWallPset)
      {
        types.Add(new CAttribIFCSlabWallPset());
      }

      if (checkList.FlagIFCBeamPset)
      {
        types.Add(new CAttribIFCBeamPset());
      }

      if (checkList.FlagIFCSlabCurtainWallPset)
      {
        types.Add(new CAttribIFCSlabCurtainWallPset());
      }

      if (checkList.FlagIFCRoofPset)
      {
        types.Add(new CAttribIFCRoofPset());
      }

      if (checkList.FlagIFCStairPset)
      {
        types.Add(new CAttribIFCStairPset());
      }

      if (checkList.FlagIFCRampRailingPset)
      {
        types.Add(new CAttribIFCRampRailingPset());
      }

      if (checkList.FlagIFCWindowDoorPset)
      {
        types.Add(new CAttribIFCWindowDoorPset());
      }

      if (checkList.FlagIFCDoorPset)
      {
        types.Add(new CAttribIFCDoorPset());
      }

      if (checkList.FlagIFCCoveringPset)
      {
        types.Add(new CAttribIFCCoveringPset());
      }

      if (checkList.FlagIFCSpacePset)
      {
        types.Add(new CAttribIFCSpacePset());
      }

      if (checkList.FlagIFCSitePset)
      {
        types.Add(new CAttribIFCSitePset());
      }

      if (checkList.FlagIFCBuildingStoreyPset)
      {
        types.Add(new CAttribIFCBuildingStoreyPset());
      }

      if (checkList.FlagIFCBuildingPset)
      {
        types.Add(new CAttribIFCBuildingPset());
      }

      if (checkList.FlagIFCStoreyPset)
      {
        types.Add(new CAttribIFCStoreyPset());
      }

      if (checkList.FlagObjectLog)
      {
        types.Add(new CAttribObjectLog()); 
      }

    }

    /// <summary>
    /// Returns an empty string for an unknown name, so callers cannot tell an unknown name from a
    /// type stored with an empty ID.
    /// </summary>
    public string GetResourceNameID(string objectName)
    {
      string ResourceNameID;
      if (m_Resources.TryGetValue(objectName, out ResourceNameID))
        return ResourceNameID;
      return String.Empty;
    }

    /// <summary>
    /// -1 marks an unknown name; a type stored with bit number -1 would look the same to the
    /// caller.
    /// </summary>
    public int GetFreeAttribBitNumber(string objectName)
    {
      int BitNr;
      if (m_BitNr.TryGetValue(objectName, out BitNr))
        return BitNr;
      return -1;
    }

    /// <summary>
    /// Gets the name of the object from BitNr.
    /// </summary>
    /// <param name="BitNr">The bit nr.</param>
    public string GetObjectNameFromBitNr(int BitNr)
    {
      // Linear scan over every entry. If several names share a bit number, the first in the
      // dictionary's enumeration order is returned. A number that matches nothing returns an empty
      // string.
      foreach (var item in this.m_BitNr)
      {
        if (item.Value == BitNr)
          return item.Key;
      }
      return String.Empty;
    }

    public System.Collections.Generic.ICollection<string> GetObjectNames()
    {
      // Returns the live key collection, not a copy. It reflects a later Clear, and callers cannot
      // add to it.
      return m_Dictionary.Keys;
    }

    public System.Collections.Generic.ICollection<string> GetObjectNamesForPropertyDefinition()
    {
      // Returns the field's own list, so a caller that adds or removes names through the
      // ICollection changes what later callers get.
      return m_PropertyDefnition;
    }

    /// <summary>
    /// Gibt alle Resourcen frei.
    /// </summary>
    public void Dispose()
    {
      // Dispose must be the last call on the instance. After it, GetAttributeFlag,
      // GetResourceNameID and GetObjectNames throw NullReferenceException, and a second Dispose
      // fails inside Clear. Bit-number lookups keep working, since that map is left as it is.
      this.Clear();
      m_Dictionary = null;
      m_Resources = null;
    }

  }
}
