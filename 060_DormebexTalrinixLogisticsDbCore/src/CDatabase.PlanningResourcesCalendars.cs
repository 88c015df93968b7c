/*
 * Adds read-only lookups to the partial CDatabase connection class for planning units and casters,
 * material elements and their property mappings, bed checks, conditions, planning levels,
 * resources, contract rules and calendars. Almost every method builds a SELECT text with the
 * requested IDs written in as quoted GUID literals, passes that text and this connection to a
 * typed set class, and calls Populate to run it. It then returns the whole set, its first row, or
 * null or Guid.Empty when nothing matched. GetCasterIDs differs: it first expands each input
 * element into child IDs through a stored procedure, packs them into a DataTable and sends that as
 * a table-valued parameter to one joined query. Calendar checks, material family lookup and the
 * material tree call are handed straight to CStoredProcedures with this connection. No method
 * keeps state between calls; the mandant-scoped lookups read CurrentTIMMandant when no mandant is
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Microsoft.SqlServer.Types;

//--------------------------------------------------------------------------------
namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region Classes
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	public partial class CDatabase: CDbConnection
	{
        /// <summary>
        /// Gets the special Attributes of an AttribFileExportFixtures object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question AttribFileExportFixtures object</param>
        /// <returns>A CAttribFileExportFixturesSet containing all requested AttribFileExportFixtures objects</returns>
        public CAttribFileExportFixturesSet GetAttribFileExportFixturesSet(Guid objectID)
        {
            // The Guid is concatenated through its ToString form, 36 hyphenated characters, so
            // ObjectID is compared against a quoted literal. Populate runs the query, and the set
            // is returned even when it is empty, so callers get an empty set rather than null for
            // an unknown ID.
            CAttribFileExportFixturesSet set = new CAttribFileExportFixturesSet(this, "SELECT * FROM tabAttribFileExportFixtures WHERE ObjectID='" + objectID + "' ");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Gets the special Attributes of an AttribFileExportElementDataGeneral object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question AttribFileExportElementDataGeneral object</param>
        /// <returns>A CAttribFileExportElementDataGeneralSet containing all requested AttribFileExportElementDataGeneral objects</returns>
        public CAttribFileExportElementDataGeneralSet GetAttribFileExportElementDataGeneralSet(Guid objectID)
        {
            // Same build-populate-return pattern as the fixtures lookup, against
            // tabAttribFileExportElementDataGeneral; every row carrying that ObjectID is returned,
            // not only the first.
            CAttribFileExportElementDataGeneralSet set = new CAttribFileExportElementDataGeneralSet(this, "SELECT * FROM tabAttribFileExportElementDataGeneral WHERE ObjectID='" + objectID + "' ");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Gets the special Attributes of an AttribFileExportProductCodes object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question AttribFileExportProductCodes object</param>
        /// <returns>A CAttribFileExportProductCodesSet containing all requested AttribFileExportProductCodes objects</returns>
        public CAttribFileExportProductCodesSet GetAttribFileExportProductCodesSet(Guid objectID)
        {
            // Reads tabAttribFileExportProductCodes rows for one ObjectID; an ID with no rows
            // gives an empty set, never null.
            CAttribFileExportProductCodesSet set = new CAttribFileExportProductCodesSet(this, "SELECT * FROM tabAttribFileExportProductCodes WHERE ObjectID='" + objectID + "' ");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Gets the special Attributes of an AttribFileExportReinforcement object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question AttribFileExportReinforcement object</param>
        /// <returns>A CAttribFileExportReinforcementSet containing all requested AttribFileExportReinforcement objects</returns>
        public CAttribFileExportReinforcementSet GetAttribFileExportReinforcementSet(Guid objectID)
        {
            // Reads the reinforcement export attributes for one ObjectID in the same way; the
            // query returns all columns, so the set class decides which of them it maps.
            CAttribFileExportReinforcementSet set = new CAttribFileExportReinforcementSet(this, "SELECT * FROM tabAttribFileExportReinforcement WHERE ObjectID='" + objectID + "' ");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Gets the special Attributes of an AttribFileExportLatticeGirders object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question AttribFileExportLatticeGirders object</param>
        /// <returns>A CAttribFileExportLatticeGirdersSet containing all requested AttribFileExportLatticeGirders objects</returns>
        public CAttribFileExportLatticeGirdersSet GetAttribFileExportLatticeGirdersSet(Guid objectID)
        {
            // Lattice girder export attributes for one ObjectID; like the four methods above, no
            // row count check is made and an empty set is a valid result.
            CAttribFileExportLatticeGirdersSet set = new CAttribFileExportLatticeGirdersSet(this, "SELECT * FROM tabAttribFileExportLatticeGirders WHERE ObjectID='" + objectID + "' ");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Finds the planning units whose bedplate category limits apply to the given elements, and
        /// returns each unit's ObjectID with that category's MaxLength and MaxWidth. Each element
        /// is first expanded into its child object IDs, and all of those IDs go to the server in
        /// one table-valued parameter. The result is null when the expansion yields no IDs at all,
        /// including an empty ElementList, so callers must check for null before reading the set.
        /// </summary>
        public CObjectSet GetCasterIDs(List<Guid> ElementList)
        {
            // fill table with ID-es
            DataTable TVPIDs = new DataTable();
            TVPIDs.Columns.Add("ObjectID", typeof(Guid));
            foreach (Guid id in ElementList)
            {
                // One stored procedure call per input element, so the number of round trips grows
                // with the list length before the main query runs.
                CObjectSet uberSet = CStoredProcedures.GetAllChildObjectIDsWithAppFlag(this, id);
                int rowCount = uberSet.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    // Reads the ObjectID column of the "tabObject" table inside the returned set's
                    // DataSet, indexing it by the set's Count; the loop relies on Count matching
                    // the number of rows in that table.
                    Guid outID = (Guid)uberSet.DataSet.Tables["tabObject"].Rows[i]["ObjectID"];
                    // Two input elements that share a child add the same ID twice; the SELECT
                    // DISTINCT below keeps such repeats from duplicating output rows.
                    TVPIDs.Rows.Add(new object[] { outID });
                }
            }
            // Returning before the query means no statement is sent with an empty parameter table.
            if (TVPIDs.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The joins walk from a child ID in @TVPIDS through a
                // 'PlanningUnitElement-Element' relation to the planning unit element, then
                // through 'PlanningUnit-PlanningUnitElement' to the planning unit, and then
                // through a 'PlanningUnit-ProductionFacility' relation whose target must be a
                // bedplate category. The production facility is left-joined, so units with no
                // facility row are kept, and units with a facility are kept only if its type
                // equals the one fixed type ID in the filter.
                CObjectSet objecSet = new CObjectSet(this,
                    "SELECT DISTINCT tabRelation_1.ObjectID, dbo.tabAttribBedplateCat.MaxLength, dbo.tabAttribBedplateCat.MaxWidth " +
                    "FROM   dbo.tabRelation INNER JOIN " +
                    "       dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.ObjectID = tabRelation_1.RelationObjectID INNER JOIN " +
                    "       dbo.tabAttribPlanningUnit ON tabRelation_1.ObjectID = dbo.tabAttribPlanningUnit.ObjectID  INNER JOIN " +
                    "       dbo.tabRelation AS tabRelation_2 ON tabRelation_1.ObjectID = tabRelation_2.ObjectID INNER JOIN " +
                    "       dbo.tabAttribBedplateCat ON tabRelation_2.RelationObjectID = dbo.tabAttribBedplateCat.ObjectID INNER JOIN " +
                    "       @TVPIDS t ON dbo.tabRelation.RelationObjectID = t.ObjectID LEFT OUTER JOIN " +
                    "       dbo.tabAttribProductionFacility ON dbo.tabAttribPlanningUnit.ProductionFacilityID = dbo.tabAttribProductionFacility.ObjectID " +
                    "WHERE (dbo.tabRelation.RelationName = N'PlanningUnitElement-Element') AND " +
                    "      (tabRelation_1.RelationName = N'PlanningUnit-PlanningUnitElement') AND " +
                    "     ((dbo.tabAttribProductionFacility.ProductionFacilityTyp IS NULL) OR " +
                    "      (dbo.tabAttribProductionFacility.ProductionFacilityTyp = '9548FC2A-2C09-4e84-8570-7F1721C89D83')) AND " +
                    "      (tabRelation_2.RelationName = N'PlanningUnit-ProductionFacility')");

                //  pack table into the set object
                SqlParameter pr = new SqlParameter("@TVPIDS", SqlDbType.Structured);
                // The parameter is input only; nothing is read back from it after Populate.
                pr.Direction = ParameterDirection.Input;
                // TypeName must name a user-defined table type on the server whose single column
                // accepts the Guid column built above; a mismatch fails when the query runs.
                pr.TypeName = "[dbo].[TVP_IDs]";
                // The DataTable itself is the parameter value; its rows become the rows of @TVPIDS
                // inside the query.
                pr.Value = TVPIDs;

                // This Populate overload takes the prepared SqlParameter so the query can
                // reference @TVPIDS.
                objecSet.Populate(pr);
                return objecSet;
            }
        }

        /// <summary>
        /// Lists the elements placed on one planning unit, going from the unit through
        /// 'PlanningUnit-PlanningUnitElement' to its planning unit elements and through
        /// 'PlanningUnitElement-Element' to the elements. Each row carries the element ID as
        /// ObjectID, its Picture and Compress values, the element's MatrixCaster and the Matrix
        /// stored on the planning unit element. All joins are inner, so an element with no picture
        /// of Type 3, no element attribute row or no matrix row on its planning unit element is
        /// left out.
        /// </summary>
        public CObjectSet GetElementOnCasterSet(Guid planningUnitID)
        {

            CObjectSet objectSet = new CObjectSet(this,
                "SELECT dbo.tabRelation.RelationObjectID AS ObjectID, dbo.tabAttribPicture.Picture, dbo.tabAttribPicture.Compress, dbo.tabAttribElement.MatrixCaster, dbo.tabAttribMatrixElement.Matrix " +
                "FROM   dbo.tabRelation INNER JOIN " +
                "       dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.ObjectID = tabRelation_1.RelationObjectID  INNER JOIN " +
                "       dbo.tabAttribPicture ON dbo.tabRelation.RelationObjectID = dbo.tabAttribPicture.ObjectID INNER JOIN " +
                "       dbo.tabAttribElement ON dbo.tabRelation.RelationObjectID = dbo.tabAttribElement.ObjectID INNER JOIN " +
                "       dbo.tabAttribMatrixElement ON dbo.tabRelation.ObjectID = dbo.tabAttribMatrixElement.ObjectID " +
                "WHERE (dbo.tabRelation.RelationName = N'PlanningUnitElement-Element') AND " +
                "      (tabRelation_1.RelationName = N'PlanningUnit-PlanningUnitElement') AND " +
                "      (tabRelation_1.ObjectID = '" + planningUnitID + "')  AND (dbo.tabAttribPicture.Type = 3) ");
            // An unknown planning unit ID yields an empty set, not null.
            objectSet.Populate();
            return objectSet;
        }

        /// <summary>
        /// Check if any precat element from drawing file is locked
        /// </summary>
        /// <param name="dormerioDrawingFileID">objectid of the in question dormerio drawing file</param>
        public bool IsLockedAnyPrecatElementInDrawingFile(Guid dormerioDrawingFileID)
        {
            // Matches element state rows for elements in the given drawing file whose state has
            // Lock above zero, restricted to elements whose ElementTyp reaches the one fixed
            // object ID in the filter through two relation hops. The drawing file is matched on
            // Dormerio_GUID, not on ObjectID.
            string sqlforIsLockedPrecatpElement = "SELECT dbo.tabAttribState.Lock " +
                                                  "  FROM dbo.tabAttribDormerio INNER JOIN " +
                                                  "       dbo.tabAttribElementState ON dbo.tabAttribDormerio.ObjectID = dbo.tabAttribElementState.ObjectID INNER JOIN " +
                                                  "       dbo.tabAttribState ON dbo.tabAttribElementState.State = dbo.tabAttribState.ObjectID INNER JOIN " +
                                                  "       dbo.tabAttribElement ON dbo.tabAttribElementState.ObjectID = dbo.tabAttribElement.ObjectID INNER JOIN " +
                                                  "       dbo.tabRelation ON dbo.tabAttribElement.ElementTyp = dbo.tabRelation.RelationObjectID INNER JOIN " +
                                                  "       dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.ObjectID = tabRelation_1.RelationObjectID " +
                                                  "WHERE (tabRelation_1.ObjectID = '6f4cb0b9-f641-46de-9b2d-4ddb0250c9ad') AND " +
                                                  "      (tabAttribDormerio.Dormerio_GUID = '" + dormerioDrawingFileID + "') AND " +
                                                  "      (dbo.tabAttribState.Lock > 0) ";
            CObjectSet objectSet = new CObjectSet(this, sqlforIsLockedPrecatpElement);
            objectSet.Populate();
            // The query already keeps only locked states, so one returned row is enough to answer
            // true; an unknown drawing file returns false.
            if (objectSet.Count > 0)
                return true;

            return false;
        }

        public CAttribConstObjInstObjSet GetAttribConstObjInstObjSet(Guid ObjectID)
        {
            // Returns every tabAttribConstObjInstObj row for the ID; an empty set means none
            // exist.
            CAttribConstObjInstObjSet objSet = new CAttribConstObjInstObjSet(this, "SELECT * FROM tabAttribConstObjInstObj WHERE ObjectID='" + ObjectID + "'");
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get material element by name
        /// </summary>
        /// <param name="name">name of the material element</param>
        /// <returns>returns material element or NULL</returns>
        public Guid GetMaterialElementByName(string name)
        {
            // Only the empty string is rejected here; a null name passes and is turned into '' by
            // the ?? below, so it queries for an empty Name instead of returning early.
            if (name != "")
            {
                // Single quotes in the name are doubled before being placed in the literal, so
                // Beam 'A' is searched as Beam ''A''. The mandant relation is left-joined, but the
                // WHERE conditions on mandantRel drop rows without a 'Mandant-Object' link to
                // CurrentTIMMandant, so only the current mandant's material elements can match.
                CAttribGeneralSet objSet = new CAttribGeneralSet(this, "SELECT tabAttribGeneral.ObjectID , mandantRel.ObjectID AS MandantID FROM tabObject inner join tabAttribGeneral on tabObject.ObjectID = tabAttribGeneral.ObjectID LEFT JOIN tabrelation mandantRel ON mandantRel.RelationObjectID=tabAttribGeneral.ObjectID WHERE tabObject.ObjectName='MaterialElement' AND tabAttribGeneral.Name='" + (name ?? "").Replace("'", "''") + "' AND mandantRel.RelationName = 'Mandant-Object' AND mandantRel.ObjectID ='" + CurrentTIMMandant.ToString() + "'");
                objSet.Populate();
                // No ORDER BY is given, so when several material elements share the name, which
                // one is first is left to the server.
                if (objSet.Count > 0)
                    return objSet[0].ObjectID;
            }
            // Guid.Empty is the not-found value, for an empty name as well as for no match;
            // callers compare against it rather than null.
            return Guid.Empty;
        }

        /// <summary>
        /// Get material family or material element ID by material element ID and logged in user mandant ID
        /// </summary>
        /// <param name="familyID">material element ID</param>
        /// <returns>material element ID or material family id by current mandant</returns>
        public Guid GetMaterialFamilyIDByMandantID(Guid familyID)
        {
            // An empty ID returns Guid.Empty without touching the database.
            if (familyID != Guid.Empty)
            {
                // A row matches when its own ObjectID is the given ID or its ReferenceID points to
                // it, so both the referenced row and the rows that refer to it can come back. Only
                // rows linked by 'Mandant-Object' to CurrentTIMMandant survive the WHERE.
                CAttribMaterialElementSet objSet = new CAttribMaterialElementSet(this, "SELECT tabAttribMaterialElement.* , mandantRel.ObjectID AS MandantID FROM tabAttribMaterialElement LEFT JOIN tabrelation mandantRel ON mandantRel.RelationObjectID = tabAttribMaterialElement.ObjectID WHERE (tabAttribMaterialElement.ReferenceID = '" + familyID.ToString() + "' OR tabAttribMaterialElement.ObjectID = '" + familyID.ToString() + "') AND mandantRel.RelationName = 'Mandant-Object' AND mandantRel.ObjectID ='" + CurrentTIMMandant.ToString() + "'");
                objSet.Populate();
                // With more than one matching row and no ORDER BY, the returned ID is whichever
                // row the server gives first.
                if (objSet.Count > 0)
                    return objSet[0].ObjectID;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Same lookup as the one-argument overload, but for a chosen mandant.
        /// </summary>
        public Guid GetMaterialFamilyIDByMandantID(Guid familyID, Guid mandantID)
        {
            if (familyID != Guid.Empty)
            {
                // An empty mandantID falls back to CurrentTIMMandant, so passing Guid.Empty here
                // gives the same result as the one-argument overload.
                if (mandantID == Guid.Empty)
                {
                    mandantID = CurrentTIMMandant;
                }

                // Identical query text to the overload above, except the mandant literal comes
                // from mandantID.
                CAttribMaterialElementSet objSet = new CAttribMaterialElementSet(this, "SELECT tabAttribMaterialElement.* , mandantRel.ObjectID AS MandantID FROM tabAttribMaterialElement LEFT JOIN tabrelation mandantRel ON mandantRel.RelationObjectID = tabAttribMaterialElement.ObjectID WHERE (tabAttribMaterialElement.ReferenceID = '" + familyID.ToString() + "' OR tabAttribMaterialElement.ObjectID = '" + familyID.ToString() + "') AND mandantRel.RelationName = 'Mandant-Object' AND mandantRel.ObjectID ='" + mandantID.ToString() + "'");
                objSet.Populate();
                if (objSet.Count > 0)
                    return objSet[0].ObjectID;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Get profile section by name
        /// </summary>
        /// <param name="name">name of profile section</param>
        /// <returns>returns profile section or NULL</returns>
        public Guid GetProfileSectionByName(string name)
        {
            // As in GetMaterialElementByName, null is not caught by this test and becomes a search
            // for an empty name.
            if (name != "")
            {
                // Unlike the material element lookup, no mandant filter is applied, so a cross
                // section with this name from any mandant can match; quotes in the name are
                // doubled first.
                CAttribGeneralSet objSet = new CAttribGeneralSet(this, "SELECT tabAttribGeneral.ObjectID FROM tabObject inner join tabAttribGeneral on tabObject.ObjectID = tabAttribGeneral.ObjectID WHERE tabObject.ObjectName='CrossSection' AND tabAttribGeneral.Name='" + (name ?? "").Replace("'", "''") + "'");
                objSet.Populate();
                if (objSet.Count > 0)
                    return objSet[0].ObjectID;
            }
            // Guid.Empty stands for no name or no match.
            return Guid.Empty;
        }

        /// <summary>
        /// Get caster bed checks
        /// </summary>
        /// <param name="checkType">object name of the check type</param>
        public CAttribBedCheckSet GetAttribPlanningUnitBedCheckSet(string checkType)
        {
            // Selects bed checks by the ObjectName of their tabObject row; a null checkType is
            // searched as an empty name, and quotes are doubled. An unknown type gives an empty
            // set.
            CAttribBedCheckSet attribPlanningUnitBedCheck = new CAttribBedCheckSet(this, String.Format("SELECT * FROM tabAttribBedCheck join tabObject on tabAttribBedCheck.ObjectID = tabObject.ObjectID where tabObject.ObjectName = '{0}'", (checkType ?? "").Replace("'", "''")));
            attribPlanningUnitBedCheck.Populate();
            return attribPlanningUnitBedCheck;
        }

        /// <summary>
        /// Gets caster bed checks bindings with production facility
        /// </summary>
        /// <param name="checkType">object name of the check type</param>
        /// <param name="facilityID">production facility id</param>
        public CAttribBedCheckSet GetAttribPlanningUnitBedCheckBindings(string checkType, Guid facilityID)
        {
            // Keeps only bed checks that are the target of some relation whose owning ObjectID is
            // the facility; no RelationName is checked, so any relation from that object counts. A
            // check linked several times to the facility appears once per relation row.
            CAttribBedCheckSet attribPlanningUnitBedCheck = new CAttribBedCheckSet(this, String.Format(@"SELECT * FROM tabAttribBedCheck
                              JOIN tabRelation on tabAttribBedCheck.ObjectID = tabRelation.RelationObjectID
                              JOIN tabObject on tabAttribBedCheck.ObjectID = tabObject.ObjectID
                              WHERE tabObject.ObjectName = '{0}' AND tabRelation.ObjectID='{1}'", (checkType ?? "").Replace("'", "''"), facilityID));
            attribPlanningUnitBedCheck.Populate();
            return attribPlanningUnitBedCheck;
        }

        /// <summary>
        /// Gets caster bed check by ObjectID
        /// </summary>
        /// <param name="id">object id of the bed check</param>
        public CAttribBedCheck GetAttribPlanningUnitBedCheck(Guid id)
        {
            // Looks the check up by its own ObjectID, with no object name filter.
            CAttribBedCheckSet attribPlanningUnitBedCheck = new CAttribBedCheckSet(this, String.Format("SELECT * FROM tabAttribBedCheck WHERE ObjectID ='{0}'", id.ToString()));
            attribPlanningUnitBedCheck.Populate();
            // No row returns null; with several rows the first is returned.
            if (attribPlanningUnitBedCheck.Count == 0)
            {
                return null;
            }
            else
            {
                return attribPlanningUnitBedCheck[0];
            }
        }

        /// <summary>
        /// Gets caster bed dimensions
        /// </summary>
        /// <param name="id">production facility id</param>
        /// <param name="mandantID">mandant id</param>
        public CProductionFacilityBed GetProductionFacilityBed(Guid id, Guid mandantID)
        {
            // Both the facility ID and the mandant must match in viewProductionFacilityBed; the
            // same facility under another mandant returns null.
            CProductionFacilityBedSet attribPlanningUnitBedCheck = new CProductionFacilityBedSet(this, String.Format("SELECT * FROM viewProductionFacilityBed  WHERE ObjectID ='{0}' AND MandantID = '{1}'", id.ToString(), mandantID.ToString()));
            attribPlanningUnitBedCheck.Populate();
            if (attribPlanningUnitBedCheck.Count == 0)
            {
                return null;
            }
            else
            {
                return attribPlanningUnitBedCheck[0];
            }
        }

        public CAttribElementConditionSet GetAttribElementConditionSet(Guid objectID)
        {
            // Returns all condition rows for the ID; an empty set when there are none.
            var objSet = new CAttribElementConditionSet(this, "SELECT * FROM tabAttribElementCondition WHERE ObjectID='" + objectID + "'");
            objSet.Populate();

            return objSet;
        }

        public CAttribActionConditionsSet GetAttribActionsConditions(Guid actionID, int type)
        {
            // Joins each action condition to the general attributes of its condition (ConditonID
            // is spelled as the column is named) and keeps only conditions flagged IsObjectValid =
            // 1 with the given Type. The int type is formatted as a bare number, for example type
            // 2 gives Type = 2.
            var query = String.Format("SELECT * FROM tabAttribActionConditions inner join tabattribgeneral ON tabAttribGeneral.ObjectID = tabAttribActionConditions.ConditonID WHERE tabAttribActionConditions.ObjectID = '{0}' AND Type = {1} and tabAttribGeneral.IsObjectValid = 1", actionID.ToString(), type);
            var objSet = new CAttribActionConditionsSet(this, query);
            objSet.Populate();

            return objSet;
        }

        public CAttribActionConditionsSet GetAttribActionsConditions(Guid actionID)
        {
            // Unlike the overload with a type, this one neither filters on Type nor drops
            // conditions that are not valid.
            var query = String.Format("SELECT * FROM tabAttribActionConditions WHERE ObjectID = '{0}' ", actionID.ToString());
            var objSet = new CAttribActionConditionsSet(this, query);
            objSet.Populate();

            return objSet;
        }

        public CAttribActionConditionsSet GetAttribActionsConditions()
        {
            // Reads every row of tabAttribActionConditions with no filter.
            var objSet = new CAttribActionConditionsSet(this, "SELECT * FROM tabAttribActionConditions ");
            objSet.Populate();

            return objSet;
        }

        public CAttribCondition GetAttribCondition(Guid objectID)
        {
            // First matching row or null; the set is discarded after the row is taken.
            var objSet = new CAttribConditionSet(this, "SELECT * FROM tabAttribCondition WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        public CAttribProgressState GetAttribProgressState(Guid objectID)
        {
            // Returns the first progress state row for the ID, or null when there is none.
            var objSet = new CAttribProgressStateSet(this, "SELECT * FROM tabAttribProgressState WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }
        public CViewConditionSet GetConditions(Guid mandantID)
        {
            // Filters viewCondition on MandantID; an unknown mandant gives an empty set.
            var objSet = new CViewConditionSet(this, "SELECT * FROM viewCondition WHERE MandantID ='" + mandantID.ToString() + "'");
            objSet.Populate();
            return objSet;
        }

        public CViewConditionSet GetConditions()
        {
            // This constructor is given no query text, so the rows read depend on the set class's
            // own default query.
            var objSet = new CViewConditionSet(this);
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get material family id by material element id
        /// </summary>
        /// <param name="materialElementID">material element id</param>
        /// <returns>material family id</returns>
        public Guid GetMaterialFamilyID(Guid materialElementID)
        {
            // Passes straight through to the stored procedure wrapper with this connection; its
            // not-found result is whatever that wrapper returns.
            return CStoredProcedures.GetMaterialFamilyID(this, materialElementID);
        }

        #region Planning Level

        /// <summary>
        /// Get planning level attributes
        /// </summary>
        /// <returns>CAttribPlanningLevelSet</returns>
        public CAttribPlanningLevelSet GetAttribPlanningLevelSet()
        {
            // Returns every planning level row with no filter.
            CAttribPlanningLevelSet objSet = new CAttribPlanningLevelSet(this, "SELECT * FROM tabAttribPlanningLevel ");
            objSet.Populate();
            return objSet;
        }

        public CAttribPlanningLevel GetAttribPlanningLevel(Guid objectID)
        {
            // Reads the planning level row for the ID; the two date fields are adjusted below
            // before it is returned.
            CAttribPlanningLevelSet objSet = new CAttribPlanningLevelSet(this, "SELECT * FROM tabAttribPlanningLevel WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                CAttribPlanningLevel attribPlanningLevel = objSet[0];
                // Date drops the time of day, so an end at 14:30 becomes 00:00 of the same day;
                // only the returned object changes, no write happens here.
                attribPlanningLevel.EndDate = attribPlanningLevel.EndDate.Date;
                attribPlanningLevel.StartDate = attribPlanningLevel.StartDate.Date;
                return attribPlanningLevel;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get attribute task dependency set
        /// </summary>
        /// <returns>CAttribRelationTaskDependencySet</returns>
        public CAttribRelationTaskDependencySet GetAttribTaskDependencySet()
        {
            // All task dependencies with no filter.
            CAttribRelationTaskDependencySet objSet = new CAttribRelationTaskDependencySet(this, "SELECT * FROM tabAttribRelationTaskDependency ");
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get task dependency between one parent and it's all children
        /// </summary>
        /// <param name="objectID">parent planning level id</param>
        /// <returns>CAttribRelationTaskDependencySet</returns>
        public CAttribRelationTaskDependencySet GetAttribTaskDependencySet(Guid objectID)
        {
            // Dependencies are stored per relation; this selects those whose
            // 'PlanningLevel-PlanningLevel' relation has the given level on its owning ObjectID
            // side, that is, links from this level to its children.
            string sqlQuery = "SELECT tabAttribRelationTaskDependency.* FROM " +
                          "tabAttribRelationTaskDependency INNER JOIN tabRelation " +
                          "ON tabAttribRelationTaskDependency.RelationID = tabRelation.RelationID " +
                          " WHERE tabRelation.ObjectID='" + objectID.ToString() + "' " +
                          "AND tabRelation.RelationName = 'PlanningLevel-PlanningLevel'";

            CAttribRelationTaskDependencySet objSet = new CAttribRelationTaskDependencySet(this, sqlQuery);
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Mirror of the parent-side lookup: the given ID is matched on RelationObjectID, so this
        /// returns dependencies on relations where the level is the child.
        /// </summary>
        public CAttribRelationTaskDependencySet GetAttribTaskLevelOpossiteDependencySet(Guid objectID)
        {
            string sqlQuery = "SELECT tabAttribRelationTaskDependency.* FROM " +
                          "tabAttribRelationTaskDependency INNER JOIN tabRelation " +
                          "ON tabAttribRelationTaskDependency.RelationID = tabRelation.RelationID " +
                          " WHERE tabRelation.RelationObjectID='" + objectID.ToString() + "' " +
                          "AND tabRelation.RelationName = 'PlanningLevel-PlanningLevel'";

            CAttribRelationTaskDependencySet objSet = new CAttribRelationTaskDependencySet(this, sqlQuery);
            objSet.Populate();
            return objSet;
        }

        #endregion Planning Level

        /// <summary>
        /// Get resource attributes
        /// </summary>
        /// <returns>CAttribResourceSet</returns>
        public CAttribResourceSet GetAttribResourceSet()
        {
            // Every resource attribute row, unfiltered.
            CAttribResourceSet objSet = new CAttribResourceSet(this, "SELECT * FROM tabAttribResource ");
            objSet.Populate();
            return objSet;
        }

        public CAttribResource GetAttribResource(Guid objectID)
        {
            // First matching row or null.
            CAttribResourceSet objSet = new CAttribResourceSet(this, "SELECT * FROM tabAttribResource WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        public CAttribHumanResource GetAttribHumanResource(Guid objectID)
        {
            // Reads the human resource attributes for one ObjectID; null when none exist.
            CAttribHumanResourceSet objSet = new CAttribHumanResourceSet(this, "SELECT * FROM tabAttribHumanResource WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        #region CalendarSet
        /// <summary>
        /// Get all calendar attributes
        /// </summary>
        /// <returns>CAttribCalendarSet</returns>
        public CAttribCalendarSet GetAttribCalendarSet()
        {
            // Every calendar attribute row with no mandant filter.
            CAttribCalendarSet objSet = new CAttribCalendarSet(this, "SELECT * FROM tabAttribCalendar ");
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get calendar attribute
        /// </summary>
        /// <param name="objectID">Calendar object</param>
        /// <returns>CAttribCalendar or NULL</returns>
        public CAttribCalendar GetAttribCalendar(Guid objectID)
        {
            // First calendar row for the ID, or null.
            CAttribCalendarSet objSet = new CAttribCalendarSet(this, "SELECT * FROM tabAttribCalendar WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get time period attribute
        /// </summary>
        /// <param name="objectID">Time period object</param>
        /// <returns>CAttribTimePeriod or NULL</returns>
        public CAttribTimePeriod GetAttribTimePeriod(Guid objectID)
        {
            // First time period row for the ID, or null.
            CAttribTimePeriodSet objSet = new CAttribTimePeriodSet(this, "SELECT * FROM tabAttribTimePeriod WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks working time defined in default calendar
        /// </summary>
        /// <param name="calendarID">calendar id</param>
        /// <param name="time">time to check</param>
        /// <param name="results"> res ult object</param>
        public void CheckDefaultCalendar(Guid calendarID, DateTime time, ref DefaultCalendarCheckResults results)
        {
            // The stored procedure wrapper fills the caller's results object through the ref
            // parameter; this method adds nothing of its own.
            CStoredProcedures.CheckDefaultCalendar(this, calendarID, time, ref results);
        }

        /// <summary>
        /// Checks working time defined in simple calendar
        /// </summary>
        /// <param name="calendarID">the ID of the simple calendar</param>
        /// <param name="time">the time to check</param>
        /// <param name="results">a reference to a  SimpleCalendarCheckResult object to return the result of the operation in</param>
        public void CheckSimpleCalendar(Guid calendarID, DateTime time, ref SimpleCalendarCheckResults results)
        {
            // Same delegation as the default calendar check, with a SimpleCalendarCheckResults
            // object filled in place.
            CStoredProcedures.CheckSimpleCalendar(this, calendarID, time, ref results);
        }

        #endregion CalendarSet

        #region ResourceTypes

        public CAttribTypeSet GetResourceAttribTypeSet()
        {
            // Lists the columns explicitly and joins on tabObject so only type rows whose object
            // is named 'ResourceType' are returned.
            var objSet = new CAttribTypeSet(this, @"SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'ResourceType'");
            objSet.Populate();
            return objSet;
        }

        public CAttribTypeSet GetPlanningLevelTypeSet()
        {
            // Same column list as the resource types, restricted to objects named
            // 'PlanningLevelType'.
            var objSet = new CAttribTypeSet(this, @"SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'PlanningLevelType'");
            objSet.Populate();
            return objSet;
        }

        #endregion ResourceTypes

        /// <summary>
        /// Get resources by parent resource ID
        /// </summary>
        /// <param name="parentID">parent resource id</param>
        public CViewResourceSet GetViewResourceChildSet(Guid parentID)
        {
            // Children are found through ParentObjectID in viewResource; only direct children of
            // the given resource come back, not deeper levels.
            CViewResourceSet viewResourceChildSet = new CViewResourceSet(this, String.Format("SELECT * FROM viewResource WHERE ParentObjectID = '{0}'", parentID.ToString()));
            viewResourceChildSet.Populate();
            return viewResourceChildSet;
        }

        public CViewResourceSet GetViewResourceSet(Guid mandantID)
        {
            // All resources of one mandant, sorted by Name on the server.
            CViewResourceSet viewResourceSet = new CViewResourceSet(this, string.Format("SELECT * FROM viewResource WHERE MandantID='{0}' ORDER BY Name", mandantID.ToString()));
            viewResourceSet.Populate();
            return viewResourceSet;
        }

        public CViewResourceSet GetViewResourceSetByRoleID(Guid roleID)
        {
            // Resources bound to one role, sorted by Name.
            CViewResourceSet viewResourceSet = new CViewResourceSet(this, string.Format("SELECT * FROM viewResource WHERE RoleID='{0}' ORDER BY Name", roleID.ToString()));
            viewResourceSet.Populate();
            return viewResourceSet;
        }

        public CViewResource GetViewResource(Guid resourceID)
        {
            // Null when the view has no row for the ID; otherwise the first row.
            CViewResourceSet resourceSet = new CViewResourceSet(this, "SELECT * FROM viewResource WHERE ObjectID='" + resourceID.ToString() + "'");
            resourceSet.Populate();
            if (resourceSet.Count == 0)
            {
                return null;
            }
            return resourceSet[0];
        }

        public CViewHumanResourceSet GetViewHumanResourceSet(Guid type, Guid mandantID)
        {
            // Both the resource type and the mandant must match; the Guid values are concatenated
            // through their string form.
            CViewHumanResourceSet viewResourceSet = new CViewHumanResourceSet(this, "SELECT * FROM viewHumanResource WHERE ResourceType='" + type + "'AND MandantID='" + mandantID + "'");
            viewResourceSet.Populate();
            return viewResourceSet;
        }


        /// <summary>
        /// Delete material structure
        /// </summary>
        /// <param name="objectID">Root material element id</param>
        public void DeleteMaterialDownTree(Guid objectID)
        {
            // Passes the root ID and this connection to the stored procedure wrapper; this method
            // does no work of its own.
            CStoredProcedures.DeleteMaterialDownTree(this, objectID);
        }

        #region AttribContractRule

        /// <summary>
        /// Get attribute object with particular ObjectID
        /// </summary>
        /// <param name="objectID">Object ID</param>
        /// <returns>CAttribContractRule</returns>
        public CAttribContractRule GetAttribContractRule(Guid objectID)
        {
            // Reads the contract rule rows for one ObjectID.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribContractRule" +
                          " WHERE ObjectID='" + objectID.ToString() + "'";

            CAttribContractRuleSet objSet = new CAttribContractRuleSet(this, sqlQuery);
            objSet.Populate();

            // Unlike most single-row lookups here, a row is returned only when exactly one
            // matches; two or more matching rows give null just as none does.
            if (objSet.Count == 1)
                return objSet[0];
            return null;
        }

        /// <summary>
        /// Get attribute object set with particular ObjectID
        /// </summary>
        /// <param name="objectID">Object ID</param>
        /// <returns>CAttribContractRuleSet</returns>
        public CAttribContractRuleSet GetAttribContractRuleSet(Guid objectID)
        {
            // Returns every row for the ID, including the case of several, which
            // GetAttribContractRule would report as null.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribContractRule" +
                          " WHERE ObjectID='" + objectID.ToString() + "'";

            CAttribContractRuleSet objSet = new CAttribContractRuleSet(this, sqlQuery);
            objSet.Populate();

            return objSet;
        }

        #endregion AttribContractRule

        #region AttribPlanningLevelContractRule

        /// <summary>
        /// Get attribute planning level object with particular ContractRuleID
        /// </summary>
        /// <param name="objectID">Planning level object objectID</param>
        /// <param name="contractRuleID">Contract rule object ObjectID</param>
        /// <returns>CAttribPlanningLevelContractRule or NULL</returns>
        public CAttribPlanningLevelContractRule GetAttribPlanningLevelContractRule(Guid objectID, Guid contractRuleID)
        {
            // Both the contract rule and the planning level must match.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribPlanningLevelContractRule" +
                          " WHERE ContractRuleID='" + contractRuleID.ToString() + "'" +
                          " AND ObjectID='" + objectID.ToString() + "'";

            CAttribPlanningLevelContractRuleSet objSet = new CAttribPlanningLevelContractRuleSet(this, sqlQuery);
            objSet.Populate();

            // Exactly one row is required; duplicates for the same pair give null.
            if (objSet.Count == 1)
                return objSet[0];
            return null;
        }

        /// <summary>
        /// Get attribute planning level objects of a planning level
        /// </summary>
        /// <param name="objectID">Planning level object objectID</param>
        /// <returns>CAttribPlanningLevelContractRuleSet</returns>
        public CAttribPlanningLevelContractRuleSet GetAttribPlanningLevelContractRuleSet(Guid objectID)
        {
            // All contract rule bindings of one planning level, possibly empty.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribPlanningLevelContractRule" +
                          " WHERE ObjectID='" + objectID.ToString() + "'";

            CAttribPlanningLevelContractRuleSet objSet = new CAttribPlanningLevelContractRuleSet(this, sqlQuery);
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get attribute planning level object with particular ContractRuleID
        /// </summary>
        /// <param name="contractRuleID">Contract rule object ObjectID</param>
        /// <returns>CAttribPlanningLevelContractRuleSet</returns>
        public CAttribPlanningLevelContractRuleSet GetAttribPlanningLevelContractRuleSetByCrID(Guid contractRuleID)
        {
            // Reverse lookup: every planning level binding that uses the given contract rule.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribPlanningLevelContractRule" +
                          " WHERE ContractRuleID='" + contractRuleID.ToString() + "'";

            CAttribPlanningLevelContractRuleSet objSet = new CAttribPlanningLevelContractRuleSet(this, sqlQuery);
            objSet.Populate();
            return objSet;
        }

        #endregion AttribPlanningLevelContractRule

        #region Calendar

        public CViewCalendar GetViewCalendar(Guid objectID)
        {
            // First view row for the calendar, or null.
            CViewCalendarSet resourceSet = new CViewCalendarSet(this, String.Format("SELECT * FROM viewCalendar WHERE ObjectID = '{0}'", objectID.ToString()));
            resourceSet.Populate();
            if (resourceSet.Count == 0)
            {
                return null;
            }
            return resourceSet[0];
        }

        public CViewCalendarSet GetViewCalendarSet(Guid mandantID)
        {
            CViewCalendarSet viewCalendarSet = new CViewCalendarSet(this, String.Format("SELECT * FROM viewCalendar WHERE MandantID='{0}' ORDER BY Name", mandantID.ToString()));
            viewCalendarSet.Populate();
            // Unlike the other set lookups here, an empty result returns null instead of an empty
            // set, so callers must null-check before iterating.
            if (viewCalendarSet.Count == 0)
            {
                return null;
            }
            return viewCalendarSet;
        }

        public CViewCalendarWeekDaySet GetViewCalendarWeekDays(Guid calendarID)
        {
            CViewCalendarWeekDaySet viewCalendarWeekDaySet = new CViewCalendarWeekDaySet(this, String.Format("SELECT * FROM viewCalendarWeekDays WHERE ObjectID='{0}'", calendarID.ToString()));
            viewCalendarWeekDaySet.Populate();
            // Null rather than an empty set when the calendar has no week day rows.
            if (viewCalendarWeekDaySet.Count == 0)
            {
                return null;
            }
            return viewCalendarWeekDaySet;
        }

        /// <summary>
        /// Get all week day attributes
        /// </summary>
        /// <returns>CAttribWeekDaySet</returns>
        public CAttribWeekDaySet GetAttribWeekDaySet()
        {
            // Every week day attribute row, unfiltered.
            CAttribWeekDaySet set = new CAttribWeekDaySet(this, "SELECT * FROM tabAttribWeekDay ");
            set.Populate();

            return set;
        }

        #endregion Calendar

        /// <summary>
        /// Get material element proeprty mapping info for all material rows
        /// </summary>
        /// <returns>mapping info</returns>
        public CAttribMaterialElementPropertyMapSet GetAttribMaterialElementPropertyMapSet()
        {
            // All property map rows for every material element.
            CAttribMaterialElementPropertyMapSet objSet = new CAttribMaterialElementPropertyMapSet(this, "SELECT * FROM " +
                "tabAttribmaterialElementPropertyMap");
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get material element proeprty mapping info for specific material row
        /// </summary>
        /// <param name="materialElementID">material element id</param>
        /// <returns>mapping info</returns>
        public CAttribMaterialElementPropertyMapSet GetAttribMaterialElementPropertyMapSet(Guid materialElementID)
        {
            // All property map rows for one material element; empty when it has none.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribMaterialElementPropertyMap" +
                          " WHERE ObjectID='" + materialElementID + "'";

            CAttribMaterialElementPropertyMapSet objSet = new CAttribMaterialElementPropertyMapSet(this, sqlQuery);
            objSet.Populate();
            return objSet;
        }

        /// <summary>
        /// Get material element proeprty mapping info for specific material row
        /// </summary>
        /// <param name="materialElementID">material element id</param>
        /// <param name="type">type</param>
        /// <returns>mapping info</returns>
        public CAttribMaterialElementPropertyMapSet GetAttribMaterialElementPropertyMapSet(Guid materialElementID, Guid type)
        {
            // Keeps only the mappings whose free attribute has the given FreeAttribTyp, joining
            // through FreeAttribID; only the map table's columns are selected.
            string sqlQuery = "SELECT tm.* FROM " +
                          "tabAttribMaterialElementPropertyMap" + " tm JOIN tabAttribFreeAttrib fa on tm.FreeAttribID = fa.ObjectID" +
                          " WHERE tm.ObjectID='" + materialElementID + "' AND fa.FreeAttribTyp='" + type + "'";

            CAttribMaterialElementPropertyMapSet attrribMapSet = new CAttribMaterialElementPropertyMapSet(this, sqlQuery);
            attrribMapSet.Populate();
            return attrribMapSet;
        }


        /// <summary>
        /// Get material element proeprty mapping info for specific material row
        /// </summary>
        /// <param name="materialElementID">material element id</param>
        /// <param name="freeAttribID">free attrib id</param>
        /// <returns>mapping info</returns>
        public CAttribMaterialElementPropertyMap GetAttribMaterialElementPropertyMap(Guid materialElementID, Guid freeAttribID)
        {
            // Selects the mapping for one material element and one free attribute.
            string sqlQuery = "SELECT * FROM " +
                          "tabAttribMaterialElementPropertyMap" +
                          " WHERE ObjectID='" + materialElementID.ToString() + "' AND FreeAttribID='" + freeAttribID.ToString() + "'";

            CAttribMaterialElementPropertyMapSet objSet = new CAttribMaterialElementPropertyMapSet(this, sqlQuery);
            objSet.Populate();

            // More than one row for the same pair is treated as an error and throws, rather than
            // picking one.
            if (objSet.Count > 1)
                throw new Exception("Material element mapping error. Multiple bindings.");

            // No mapping gives null; exactly one gives that row.
            if (objSet.Count == 0)
                return null;

            else
                return objSet[0];
        }

        /// <summary>
        /// Get material list object with defined objectID
        /// </summary>
        /// <param name="objectID">object ID</param>
        /// <returns>material list</returns>
        public CAttribMaterialList GetAttribMaterialList(Guid objectID)
        {
            // First material list row for the ID, or null.
            CAttribMaterialListSet materialSet = new CAttribMaterialListSet(this, "SELECT * FROM tabAttribMaterialList WHERE ObjectID='" + objectID.ToString() + "'");
            materialSet.Populate();
            if (materialSet.Count > 0)
            {
                return materialSet[0];
            }
            return null;
        }

        /// <summary>
        /// Gets material lists for all matrial lists in the list
        /// </summary>
        /// <param name="objectIDs">the ids of the attrib material lists to get</param>
        /// <returns>the material lists or NULL if no ids are given</returns>
        public CAttribMaterialListSet GetAttribMaterialListSet(List<Guid> objectIDs)
        {
            // A null or empty list returns null before any SQL is built.
            if (objectIDs == null || objectIDs.Count == 0)
                return null;
            else
            {

                var query = new StringBuilder();
                // The IDs are written into an IN list: for two IDs a and b the text ends IN
                // ('a','b').
                query.Append("SELECT * FROM tabAttribMaterialList WHERE ObjectID IN (");
                for (int i = 0; i < objectIDs.Count; i++)
                {

                    query.Append("'").Append(objectIDs[i]).Append("'");
                    // A comma is added only between items, so no trailing comma follows the last
                    // ID.
                    if (i + 1 < objectIDs.Count)
                        query.Append(",");
                }
                // Repeated IDs in the input only repeat entries in the IN list; each matching row
                // is still returned once.
                query.Append(")");
                CAttribMaterialListSet materialSet = new CAttribMaterialListSet(this, query.ToString());
                materialSet.Populate();
                return materialSet;
            }
        }

        /// <summary>
        /// Gets material list elements for all material list elements in the list
        /// </summary>
        /// <param name="objectIDs">the ids of the attrib material list elements to get</param>
        /// <returns>the material list elements or NULL if no ids are given</returns>
        public CAttribMaterialListElementSet GetAttribMaterialListElementSet(List<Guid> objectIDs)
        {
            // Same null-or-empty rule as the material list version.
            if (objectIDs == null || objectIDs.Count == 0)
                return null;
            else
            {

                var query = new StringBuilder();
                // Builds the same IN list shape, against tabAttribMaterialListElement.
                query.Append("SELECT * FROM tabAttribMaterialListElement WHERE ObjectID IN (");
                for (int i = 0; i < objectIDs.Count; i++)
                {

                    query.Append("'").Append(objectIDs[i]).Append("'");
                    if (i + 1 < objectIDs.Count)
                        query.Append(",");
                }
                query.Append(")");
                CAttribMaterialListElementSet materialSet = new CAttribMaterialListElementSet(this, query.ToString());
                materialSet.Populate();
                return materialSet;
            }
        }

        /// <summary>
        /// Gets special Attributes of a WeekDay object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question week day</param>
        /// <returns>a reference to the object containing the info or NULL if it doesn't exists</returns>
        public CAttribWeekDay GetAttribWeekDay(Guid objectID)
        {
            // First week day row for the ID, or null.
            CAttribWeekDaySet objSet = new CAttribWeekDaySet(this, "SELECT * FROM tabAttribWeekDay WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets special Attributes of a RoleInstance object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question role instance</param>
        /// <returns>a reference to the object containing the info or NULL if it doesn't exists</returns>
        public CAttribRoleInstance GetAttribRoleInstance(Guid objectID)
        {
            // First role instance row for the ID, or null.
            CAttribRoleInstanceSet objSet = new CAttribRoleInstanceSet(this, "SELECT * FROM tabAttribRoleInstance WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets special Attributes of a Role object from the database
        /// </summary>
        /// <param name="objectID">the ID of the in question role</param>
        /// <returns>a reference to the object containing the info or NULL if it doesn't exists</returns>
        public CAttribRole GetAttribRole(Guid objectID)
        {
            // First role row for the ID, or null when none exists.
            CAttribRoleSet objSet = new CAttribRoleSet(this, "SELECT * FROM tabAttribRole WHERE ObjectID ='" + objectID.ToString() + "'");
            objSet.Populate();
            if (objSet.Count > 0)
            {
                return objSet[0];
            }
            else
            {
                return null;
            }
        }
    }

    //--------------------------------------------------------------------------------

    #endregion Classes
}
