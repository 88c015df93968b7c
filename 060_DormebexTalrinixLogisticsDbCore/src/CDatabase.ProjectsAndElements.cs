/*
 * Read-side lookups on this database connection. Most methods build SQL text, or pass arguments to
 * a typed set class bound to this connection, call Populate, and then return either the whole set
 * or its first row. Single-row attribute getters match on ObjectID and return null when no row
 * comes back, while set getters return the populated set even when it is empty. Project, plan and
 * element lookups follow parent-to-child links in tabRelation. The last two methods work on
 * in-memory export sets passed by reference: they read the DataTables, and one of them also writes
 * to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Web.Services.Configuration;
using System.Windows.Forms;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region CDatabase

    #region Attrib

    public partial class CDatabase : CDbConnection
    {

        #region BedPlate
        /// <summary>
        /// Gets the set from GetAttribBedPlateCatSet and returns its first entry, or null when the
        /// set is empty. Any further rows are ignored.
        /// </summary>
        public CAttribBedPlateCat GetAttribBedplateCat(Guid objectID)
        {
            CAttribBedPlateCatSet set = this.GetAttribBedPlateCatSet(objectID);
            if (set.Count > 0)
                return set[0];
            return null;
        }
        #endregion

        #region Project
        /// <summary>
        /// Concatenating a Guid writes its hyphenated 32-digit form inside quotes, and SQL Server
        /// converts that literal to uniqueidentifier for the ObjectID comparison. The same keying
        /// is used by every ObjectID lookup below.
        /// </summary>
        public CAttribProject GetAttribProject(Guid objectID)
        {
            string sqlQuery = "SELECT * " + 
                                "FROM tabAttribProject " + 
                                "WHERE ObjectID='" + objectID + "'";

            CAttribProjectSet set = new CAttribProjectSet(this, sqlQuery);
            set.Populate();

            // No row gives null, so callers must check before reading attributes. With several
            // rows, only the first is returned.
            if (set.Count == 0)
                return null;
            return set[0];
        }
        #endregion

        #region Address
        /// <summary>
        /// Same pattern for the address attribute table: first row for the ObjectID, or null when
        /// there is none.
        /// </summary>
        public CAttribAddress GetAttribAddress(Guid objectID)
        {
            string sqlQuery = "SELECT * " + "FROM tabAttribAddress " + "WHERE ObjectID='" + objectID + "'";

            CAttribAddressSet set = new CAttribAddressSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }
		#endregion

        #region GeometryParsers
        /// <summary>
        /// This getter and the ones after it each read one attribute table keyed by ObjectID and
        /// return the first row or null. They differ only in the table and the set type.
        /// </summary>
        public CAttribElementGeometry GetAttribElementGeometry(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribElementGeometry WHERE ObjectID='" + ObjectID + "'";
            CAttribElementGeometrySet set = new CAttribElementGeometrySet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Precast attributes of an element, returned as the first row or null.
        /// </summary>
        public CAttribElementPrecast GetAttribElementPrecast(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribElementPrecast WHERE ObjectID='" + ObjectID + "'";
            CAttribElementPrecastSet set = new CAttribElementPrecastSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Leaf precast attributes, using the same first-row-or-null rule.
        /// </summary>
        public CAttribLeafPrecast GetAttribLeafPrecast(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribLeafPrecast WHERE ObjectID='" + ObjectID + "'";
            CAttribLeafPrecastSet set = new CAttribLeafPrecastSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Edge attributes, returned as the first row or null.
        /// </summary>
        public CAttribEdge GetAttribEdge(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribEdge WHERE ObjectID='" + ObjectID + "'";
            CAttribEdgeSet set = new CAttribEdgeSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Bending shape attributes, returned as the first row or null.
        /// </summary>
        public CAttribBendingShape GetAttribBendingShape(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribBendingShape WHERE ObjectID='" + ObjectID + "'";
            CAttribBendingShapeSet set = new CAttribBendingShapeSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Stirrup cage attributes, returned as the first row or null.
        /// </summary>
        public CAttribStirrupCage GetAttribStirrupCage(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribStirrupCage WHERE ObjectID='" + ObjectID + "'";
            CAttribStirrupCageSet set = new CAttribStirrupCageSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Reinforcement attributes, returned as the first row or null.
        /// </summary>
        public CAttribReinforcement GetAttribReinforcement(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribReinforcement WHERE ObjectID='" + ObjectID + "'";
            CAttribReinforcementSet set = new CAttribReinforcementSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Mesh attributes, returned as the first row or null.
        /// </summary>
        public CAttribMesh GetAttribMesh(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribMesh WHERE ObjectID='" + ObjectID + "'";
            CAttribMeshSet set = new CAttribMeshSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Girder attributes, returned as the first row or null.
        /// </summary>
        public CAttribGirder GetAttribGirder(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribGirder WHERE ObjectID='" + ObjectID + "'";
            CAttribGirderSet set = new CAttribGirderSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Returns every results row for the object, not just one. ORDER BY ReinforcementLayer
        /// makes index 0 the lowest layer number. With no rows the result is an empty set, never
        /// null.
        /// </summary>
        public CAttribReinforcementResultsSet GetAttribReinforcementResultsSet(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribReinforcementResults WHERE ObjectID='" + ObjectID +
                              "' ORDER BY ReinforcementLayer";
            CAttribReinforcementResultsSet set = new CAttribReinforcementResultsSet(this, sqlQuery);
            set.Populate();

            return set;
        }

        /// <summary>
        /// The Int16 layer is sent as a quoted string, so layer 2 becomes '2', and the server
        /// converts it to compare with ReinforcementLayer. Only the first matching row is returned,
        /// or null.
        /// </summary>
        public CAttribReinforcementResults GetAttribReinforcementResults(Guid ObjectID, Int16 reinforcementLayer)
        {
            string sqlQuery = "SELECT * FROM tabAttribReinforcementResults WHERE ObjectID='" + ObjectID + "' AND ReinforcementLayer='" + reinforcementLayer.ToString() + "'";
            CAttribReinforcementResultsSet set = new CAttribReinforcementResultsSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return (set[0]);
        }

        public CAttribReinforcementLevel GetAttribReinforcementLevel(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribReinforcementLevel WHERE ObjectID='" + ObjectID + "'";
            CAttribReinforcementLevelSet set = new CAttribReinforcementLevelSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        public CAttribFixture GetAttribFixture(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribFixture WHERE ObjectID='" + ObjectID + "'";
            CAttribFixtureSet set = new CAttribFixtureSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// This checks Count &gt; 0 instead of Count == 0, which gives the same first-row-or-null
        /// result as the other getters.
        /// </summary>
        public CAttribMatrixElement GetAttribMatrixElement(Guid objectID)
		{
			string sqlQuery = "SELECT * FROM tabAttribMatrixElement WHERE ObjectID='" + objectID + "'";
			CAttribMatrixElementSet set = new CAttribMatrixElementSet(this, sqlQuery);
			set.Populate();

			if (set.Count > 0)
				return set[0];

			return null;
        }

        public CAttribSlabPart GetAttribSlabPart(Guid ObjectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribSlabPart WHERE ObjectID='" + ObjectID + "'";
            CAttribSlabPartSet set = new CAttribSlabPartSet(this, sqlQuery);
            set.Populate();

            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Production facility attributes keyed by ObjectID; null when absent.
        /// </summary>
        public CAttribProductionFacility GetAttribProductionFacility(Guid objectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribProductionFacility WHERE ObjectID='" + objectID + "'";

            CAttribProductionFacilitySet set = new CAttribProductionFacilitySet(this, sqlQuery);

            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];
        }

        /// <summary>
        /// Takes the first planning unit of the object and then loads that unit's production
        /// facility. The facility row must exist for ProductionFacilityID, because
        /// GetAttribProductionFacility returns null otherwise and the property read would then
        /// throw.
        /// </summary>
        public Guid GetProductionFacilityType(Guid objectID)
        {
            CAttribPlanningUnitSet planningUnitSet = this.GetAttribPlanningUnitSet(objectID);

            if (planningUnitSet.Count > 0)
            {
                return this.GetAttribProductionFacility(planningUnitSet[0].ProductionFacilityID).ProductionFacilityTyp;
            }
            // Guid.Empty means the object has no planning unit row.
            return Guid.Empty;
        }

        /// <summary>
        /// Free attribute row for the object, returned as the first row or null.
        /// </summary>
        public CAttribFreeAttrib GetAttribFreeAttrib(Guid objectID)
        {
            string sqlQuery = "SELECT * FROM tabAttribFreeAttrib WHERE ObjectID='" + objectID + "'";

            CAttribFreeAttribSet set = new CAttribFreeAttribSet(this, sqlQuery);
            set.Populate();
            
            if (set.Count == 0)
                return null;
            return set[0];
        }


        /// <summary>
        /// Returns all double-valued rows whose ObjectID and FreeAttribID match, so typeID is
        /// compared with FreeAttribID. The set may hold several rows or none.
        /// </summary>
        public CAttribDoubleAttribSet GetAttribDoubleAttribSet(Guid objectID, Guid typeID)
        {
            string sqlQuery =
                "SELECT * FROM dbo.tabAttribDoubleAttrib  " +
                "WHERE dbo.tabAttribDoubleAttrib.ObjectID = '" + objectID + "' AND " +
                      "dbo.tabAttribDoubleAttrib.FreeAttribID = '" + typeID + "'";

            CAttribDoubleAttribSet set = new CAttribDoubleAttribSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Integer counterpart of the double lookup above, with the same filter on ObjectID and
        /// FreeAttribID.
        /// </summary>
        public CAttribIntAttribSet GetAttribIntAttribSet(Guid objectID, Guid typeID)
        {
            string sqlQuery =
                "SELECT * FROM dbo.tabAttribIntAttrib  " +
                "WHERE dbo.tabAttribIntAttrib.ObjectID = '" + objectID + "' AND " +
                      "dbo.tabAttribIntAttrib.FreeAttribID = '" + typeID + "'";

            CAttribIntAttribSet set = new CAttribIntAttribSet(this, sqlQuery);
            set.Populate();
            return set;
        }

		#endregion

        #endregion

        #region Project


        /// <summary>
        /// The project overloads differ only in the set constructor used. nCount is handed to
        /// CProjectSet unchanged.
        /// </summary>
        public CProjectSet GetProjectSet(int nCount)
        {
            CProjectSet set = new CProjectSet(this, nCount);
            set.Populate();
            return set;
        }
        /// <summary>
        /// Builds the set with the connection-only constructor and populates it.
        /// </summary>
        public CProjectSet GetProjectSet()
        {
            CProjectSet set = new CProjectSet(this);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Matches projects by exact Name. A null name throws in Replace, while GetPlanSet(string)
        /// maps null to an empty string.
        /// </summary>
        public CProjectSet GetProjectSet(string name)
        {
            // Doubling each single quote keeps the literal closed, so A'B is sent as 'A''B'.
            string projekname = name.Replace("'", "''");
            CProjectSet set = new CProjectSet(this, "SELECT * FROM viewProject WHERE Name='" + projekname + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Update-oriented project set, built from the connection alone and populated.
        /// </summary>
        public CProjectUpdSet GetProjectUpdSet()
        {
            CProjectUpdSet set = new CProjectUpdSet(this);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Drawing filesets of a project. The overload below also narrows them by drawing file
        /// number.
        /// </summary>
        public CViewDrawingFilesetSet GetDrawingFilesetSet(Guid projectGuid)
        {
            CViewDrawingFilesetSet set = new CViewDrawingFilesetSet(this, projectGuid);
            set.Populate();
            return set;
        }

        public CViewDrawingFilesetSet GetDrawingFilesetSet(Guid projectGuid, int drawingfilenumber)
        {
            CViewDrawingFilesetSet set = new CViewDrawingFilesetSet(this, projectGuid, drawingfilenumber);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Precast elements under a LogParentID. The next overloads take an ID list, or a parent
        /// plus a drawing file number.
        /// </summary>
        public CViewPrecastElementSet GetPrecastElementSet(Guid LogParentID)
        {
            CViewPrecastElementSet set = new CViewPrecastElementSet(this, LogParentID);
            set.Populate();
            return set;
        }

        public CViewPrecastElementSet GetPrecastElementSet(List<Guid> objectIDs)
        {
            CViewPrecastElementSet set = new CViewPrecastElementSet(this, objectIDs);
            set.Populate();
            return set;
        }
		
        public CViewPrecastElementSet GetPrecastElementSet(Guid LogParentID, int drawfile)
        {
            CViewPrecastElementSet set = new CViewPrecastElementSet(this, LogParentID, drawfile);
            set.Populate();
            return set;
        }

        /// <summary>
        /// The extra true argument selects the constructor that treats the Guid as the object's own
        /// ID and not as a parent. That keeps this call apart from GetPrecastElementSet(Guid),
        /// which has the same Guid parameter.
        /// </summary>
        public CViewPrecastElementSet GetSinglePrecastElementSet(Guid objectID)
        {
            CViewPrecastElementSet set = new CViewPrecastElementSet(this, objectID, true);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Returns only related objects of the drawing-file element type in the filter, under three
        /// relation names, so drawings below sub-projects and below elements are included. The
        /// inner joins drop any drawing that lacks a General, Element or Dormerio attribute row. The
        /// ID column is aliased as DrawingID, not ObjectID.
        /// </summary>
        public CObjectSet GetDrawingFileSet(Guid projectGuid)
        {
            // The filter requires tabRelation.ObjectID to equal projectGuid, so each returned
            // drawing is one relation hop from it. Results are sorted by element Nr and then by
            // Name.
            string sql = "SELECT dbo.tabRelation.RelationObjectID AS DrawingID, dbo.tabAttribGeneral.Name, dbo.tabAttribGeneral.Description, dbo.tabAttribDormerio.Dormerio_GUID, dbo.tabAttribElement.Nr " +
                         "FROM   dbo.tabRelation INNER JOIN " +
                         "       dbo.tabAttribElement ON dbo.tabRelation.RelationObjectID = dbo.tabAttribElement.ObjectID INNER JOIN " +
                         "       dbo.tabAttribDormerio ON dbo.tabRelation.RelationObjectID = dbo.tabAttribDormerio.ObjectID INNER JOIN " +
                         "       dbo.tabAttribGeneral ON dbo.tabRelation.RelationObjectID = dbo.tabAttribGeneral.ObjectID " +
                         "WHERE (dbo.tabRelation.RelationName = N'Project-Project' OR " +
                         "       dbo.tabRelation.RelationName = N'Project-Element' OR " +
                         "       dbo.tabRelation.RelationName = N'Element-Element') AND " +
                         "      (dbo.tabRelation.ObjectID = '" + projectGuid.ToString() + "') AND " +
                         "      (dbo.tabAttribElement.ElementTyp = 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b') " +
                         "ORDER BY Nr, Name";

            // CObjectSet runs the SQL text as given; the set's rows carry only the selected
            // columns.
            CObjectSet set = new CObjectSet(this, sql);
            set.Populate();

            return set;
        }

        /// <summary>
        /// Only Project-Project relations are followed, and no element type is filtered. ElementTyp
        /// is returned so callers can filter. Both inner joins require General and Element rows.
        /// </summary>
        public CObjectSet GetProjectDrawingFileSet(Guid projectGuid)
        {
            string sql = "SELECT dbo.tabRelation.RelationObjectID AS ObjectID, dbo.tabAttribGeneral.Name, dbo.tabAttribGeneral.Description, dbo.tabAttribElement.Nr, dbo.tabAttribElement.ElementTyp " +
                "FROM   dbo.tabRelation INNER JOIN " +
                "       dbo.tabAttribGeneral ON dbo.tabRelation.RelationObjectID = dbo.tabAttribGeneral.ObjectID INNER JOIN " +
                "       dbo.tabAttribElement ON dbo.tabRelation.RelationObjectID = dbo.tabAttribElement.ObjectID " +
                "WHERE dbo.tabRelation.RelationName = N'Project-Project' AND " +
                "      dbo.tabRelation.ObjectID = '" + projectGuid.ToString() + "' " +
                "ORDER BY Nr, Name";

            CObjectSet set = new CObjectSet(this, sql);
            set.Populate();

            return set;
        }

        /// <summary>
        /// Counts how many numbers in drawingFileNrs equal the Nr of some Teilbild element under
        /// the named project.
        /// </summary>
        public int IsExportedAnyDrawingFile (string projectName, List<int>drawingFileNrs)
        {

            CProjectSet projectSet = this.GetProjectSet(projectName);
            // A project name with no match or with several matches gives 0, the same as finding no
            // exported drawings.
            if (projectSet.Count == 1)
            {
                Guid projectID = projectSet[0].ObjectID;
                CElementSet drawingSet = CStoredProcedures.GetElementSetForParentByType(this, projectID, ElementTypes.Teilbild);
                // Keys are compared as boxed objects, so a list int matches only an Nr column that
                // holds Int32 values, and DBNull never matches. Example: with numbers {3, 5} and
                // drawings numbered 3, 3 and 7, the result is 2. Each pairing counts, including
                // duplicates on both sides.
                return drawingFileNrs.Join(drawingSet.DataSet.Tables[0].AsEnumerable(),
                    Nr => (object)Nr,
                    drawing => drawing["Nr"],
                    (Nr, drawing) => Nr).Count<int>();
            }
            return 0;
        }
        /// <summary>
        /// Returns null unless exactly one row matches, so duplicates are treated the same as a
        /// missing project. The AccessType column is filled with the constant AccessTypes.View,
        /// cast to smallint, and is not read from the database.
        /// </summary>
        public CProject GetProject(Guid objectID)
        {
            string sqlQuery = "SELECT *, cast(" + AccessTypes.View + " as smallint) as AccessType " +
                            "FROM " + "viewProject" + " WHERE ObjectID='" + objectID + "'" +
                            " ORDER BY Name";

            CProjectSet set = new CProjectSet(this, sqlQuery);
            set.Populate();

            // Count must be exactly 1, because two projects sharing the ObjectID also return null.
            if (set.Count == 1)
            {
                return set[0];
            }

            return null;
        }


        #endregion

        #region Plan

        /// <summary>
        /// Loads all plan levels with the connection-only constructor.
        /// </summary>
        public CAttribPlanLevelSet GetAttribPlanLevelSet()
        {
            CAttribPlanLevelSet set = new CAttribPlanLevelSet(this);
            set.Populate();
            return set;
        }

		/// <summary>
		/// The plan overloads mirror the project ones: all plans, a count passed to the
		/// constructor, by name, or by parent.
		/// </summary>
		public CPlanSet GetPlanSet()
        {
            CPlanSet set = new CPlanSet(this);
            set.Populate();
            return set;
        }

        public CPlanSet GetPlanSet(int nCount)
        {
            CPlanSet set = new CPlanSet(this, nCount);
            set.Populate();
            return set;
        }

        public CPlanSet GetPlanSet(string name)
        {
            // A null name becomes an empty string, so it matches plans whose Name is ''. Quotes
            // are doubled as in GetProjectSet(string).
            string planName = (name ?? string.Empty).Replace("'", "''");
            CPlanSet set = new CPlanSet(this, "SELECT * FROM viewPlan WHERE Name='" + planName + "'");
            set.Populate();
            return set;
        }

        public CPlanSet GetPlanSet(Guid parentobjectID)
        {
            // EXISTS accepts a relation with any RelationName from the parent. A plan linked
            // several times still appears only once.
            CPlanSet set = new CPlanSet(this, "SELECT * " +
                                               "FROM viewPlan p " +
                                               "WHERE EXISTS " +
                                                  "(SELECT * " +
                                                   "FROM tabRelation " +
                                                   "WHERE (ObjectID ='" + parentobjectID + "') " +
                                                   "AND (RelationObjectID = p.ObjectID))");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Uses the parent's ObjectID; a null parentobject throws before any query runs.
        /// </summary>
        public CPlanSet GetPlanSet(CObject parentobject)
        {
            return GetPlanSet(parentobject.ObjectID);
        }

        #endregion

        #region Element


        /// <summary>
        /// Exact Name match on viewElement, with the same null handling and quote doubling as
        /// GetPlanSet(string).
        /// </summary>
        public CElementSet GetElementSet(string name)
        {
            string elementName = (name ?? string.Empty).Replace("'", "''");
            CElementSet set = new CElementSet(this, "SELECT * FROM viewElement WHERE Name='" + elementName + "'");
            set.Populate();
            return set;
        }

        public CElementSet GetElementSet(int nCount)
        {
            CElementSet set = new CElementSet(this, nCount);
            set.Populate();
            return set;
        }

        public CElementSet GetElementSet()
        {
            CElementSet set = new CElementSet(this);
            set.Populate();
            return set;
        }

        public CElementSet GetElementSet(Guid parentobjectID)
        {
            // Any relation from the parent counts, whatever its name, and EXISTS keeps each
            // element to one row.
            CElementSet set = new CElementSet(this, "SELECT * " +
                                                    "FROM viewElement e " +
                                                    "WHERE EXISTS " +
                                                       "(SELECT * " +
                                                        "FROM tabRelation " +
                                                        "WHERE (ObjectID ='" + parentobjectID + "') " +
                                                        "AND (RelationObjectID = e.ObjectID))");
            set.Populate();
            return set;
        }

        /// <summary>
        /// The caller's SQL is passed to the set unchanged. The caller builds the whole statement,
        /// including any quoting.
        /// </summary>
        public CElementSet GetElementSetUnsafe(string sql)
        {
            CElementSet set = new CElementSet(this, sql);
            set.Populate();
            return set;
        }

        public CElementSet GetElementSet(CObject parentobject)
        {
            return GetElementSet(parentobject.ObjectID);
        }

        /// <summary>
        /// The ID list goes to the CElementSet constructor, which builds the query from it.
        /// </summary>
        public CElementSet GetElementSet(List<Guid> IDs)
        {
            CElementSet set = new CElementSet(this, IDs);
            set.Populate();
            return set;
        }
        public CElementSet GetElementSetOfPlanningUnit(Guid planningUnitID)
        {
            // Follows two hops, PlanningUnit to PlanningUnitElement and then to Element. Only
            // ObjectID is selected, so other element columns are absent. With no DISTINCT, an
            // element reached through two planning unit elements appears twice.
            string sqlQuery = "SELECT tabRelation_1.RelationObjectID AS ObjectID " +
                                                "FROM dbo.tabRelation INNER JOIN " +
                                                "     dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.RelationObjectID = tabRelation_1.ObjectID " +
                                                "WHERE (dbo.tabRelation.RelationName = N'PlanningUnit-PlanningUnitElement') AND " +
                                                "(dbo.tabRelation.ObjectID = '" + planningUnitID + "') AND (tabRelation_1.RelationName = N'PlanningUnitElement-Element')";
            CElementSet set = new CElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }
        public CElementSet GetElementSetOfState(Guid stateId)
        {
            // The WHERE on State removes objects with no state row, so that join acts as an inner
            // join. Missing Element, Dormerio or General rows still come back as NULL columns.
            string sqlQuery = "SELECT dbo.tabObject.ObjectID, dbo.tabAttribGeneral.Name, dbo.tabAttribElement.ElementTyp, dbo.tabAttribElementState.State, dbo.tabAttribDormerio.Dormerio_ID, " +
                              "dbo.tabAttribDormerio.Dormerio_GUID, dbo.tabAttribElement.IsParent, dbo.tabAttribElement.Matrix, dbo.tabAttribElement.MatrixStack, dbo.tabAttribElement.MatrixCaster " +
                              "FROM dbo.tabObject LEFT OUTER JOIN " +
                              "dbo.tabAttribElementState ON dbo.tabObject.ObjectID = dbo.tabAttribElementState.ObjectID LEFT OUTER JOIN " +
                              "dbo.tabAttribElement ON dbo.tabObject.ObjectID = dbo.tabAttribElement.ObjectID LEFT OUTER JOIN " +
                              "dbo.tabAttribDormerio ON dbo.tabObject.ObjectID = dbo.tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                              "dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
                              "WHERE dbo.tabObject.ObjectName = 'Element' AND dbo.tabAttribElementState.State = '" + stateId + "'";
            CElementSet set = new CElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }

		public CElementSet GetElementSetByDormerioGUID(Guid Dormerio_GUID,
           long Dormerio_ID,
           Guid typGuid,
           Guid DivisionID)
        {
            // All four conditions must hold. The General join only requires that a General row
            // exists, since none of its columns are selected. Dormerio_ID is sent as a quoted
            // number.
            string sqlQuery = "SELECT tabObject.ObjectID, tabAttribDormerio.Dormerio_ID, tabAttribDormerio.Dormerio_GUID,tabAttribElement.ElementTyp " +
                      "FROM  tabObject INNER JOIN " +
                      "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID INNER JOIN " +
                      "tabAttribDormerio ON tabObject.ObjectID = tabAttribDormerio.ObjectID INNER JOIN " +
                      "tabAttribGeneral ON tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
                      "WHERE (tabAttribDormerio.Dormerio_ID = '" + Dormerio_ID.ToString() + "') AND " +
                      "(tabAttribElement.ElementTyp = '" + typGuid.ToString() + "') AND " +
                      "(tabAttribElement.DivisionID = '" + DivisionID.ToString() + "') AND " +
                      "(tabAttribDormerio.Dormerio_GUID = '" + Dormerio_GUID.ToString() + "')";

            CElementSet set = new CElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        public Guid GetTopologyDivisionItem(Guid projectID,
            Guid DivisionID,
            Guid typGuid)
        {
            // Searches for elements of one type in one division directly under the project via
            // LogParentID.
            string sqlQuery = "SELECT tabAttribElement.ObjectID " +
                      "FROM   tabAttribElement " +
                      "WHERE (tabAttribElement.ElementTyp = '" + typGuid.ToString() + "') AND " +
                      "(tabAttribElement.DivisionID = '" + DivisionID.ToString() + "') AND " +
                      "(tabAttribElement.LogParentID = '" + projectID.ToString() + "')";

            CObjectSet set = new CObjectSet(this, sqlQuery);
            set.Populate();
            // Exactly one match is required. No match and several matches both give Guid.Empty,
            // which callers cannot tell apart.
            if (set.Count == 1)
                return (Guid)(set[0].ObjectID);
            return Guid.Empty;
        }


        /// <summary>
        /// Returns the element IDs from the export sets that share this drawing's Dormerio_GUID and
        /// have no assembly phase in the database. A null or empty exportSets gives an empty list,
        /// and no query runs. The method also writes to exportSets: every matched row in
        /// tabAttribDormerio gets its Dormerio_Text set to null, whether or not its ID stays in the
        /// returned list.
        /// </summary>
        public List<Guid> GetElementsWithoutAssemblyPhaseForDrawing(Guid Dormerio_GUID, ref Dictionary<string, CDbSet> exportSets)
        {

            // Stays empty and is returned unchanged when no export sets are supplied.
            List<Guid> orderPositionsGuidsToDelete = new List<Guid>();
            if ((exportSets != null) && (exportSets.Count > 0))
            {
                // Finds database objects with this Dormerio_GUID that are linked through a
                // PhaseElement to a phase of the fixed PhaseTypeID. These IDs are removed from the
                // result further down.
                string sqlQuery =
                    "SELECT dbo.tabObject.ObjectID, dbo.tabObject.ObjectName " +
                    "FROM dbo.tabObject INNER JOIN " +
                    "     dbo.tabRelation ON dbo.tabObject.ObjectID = dbo.tabRelation.RelationObjectID INNER JOIN " +
                    "     dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.ObjectID = tabRelation_1.ObjectID INNER JOIN " +
                    "     dbo.tabAttribPhase ON tabRelation_1.RelationObjectID = dbo.tabAttribPhase.ObjectID INNER JOIN " +
                    "     dbo.tabAttribDormerio ON dbo.tabObject.ObjectID = dbo.tabAttribDormerio.ObjectID " +
                    "WHERE (dbo.tabRelation.RelationName = N'PhaseElement-Element') AND " +
                    "      (tabRelation_1.RelationName = N'PhaseElement-Phase') AND " +
                    "      (dbo.tabAttribPhase.PhaseTypeID = 'e00a99a6-ea6c-4a36-a43e-dde6fa2be1d0') AND " +
                    "      (dbo.tabAttribDormerio.Dormerio_GUID = '" + Dormerio_GUID.ToString() + "')";

                //get ObjectIDs from CObjectSet
                CObjectSet set = new CObjectSet(this, sqlQuery);
                // The query runs before the export tables are read. Its rows are only compared
                // against the collected IDs at the end.
                set.Populate();

                //Get the production phases from AttribDormerio with the topfacemark Dormerio_GUID from AttribDormeRio
                var attribDormerioDataRows = exportSets["tabAttribDormerio"].DataSet.Tables["tabAttribDormerio"].GetChanges(DataRowState.Added | DataRowState.Modified)
                    ?? exportSets["tabAttribDormerio"].DataSet.Tables["tabAttribDormerio"].Clone();
                // The Dormerio side comes from GetChanges, which copies only added or modified
                // rows into a new table, or from an empty clone when there are none. The precast
                // side uses the whole table. Both dictionary keys must exist, or a
                // KeyNotFoundException is thrown.
                var attribElementPrecastDataRows = exportSets["tabAttribElementPrecast"].DataSet.Tables["tabAttribElementPrecast"];
                // This is an inner join on ObjectID, so an Dormerio row with no matching
                // tabAttribElementPrecast row is dropped. ObjectID is compared as a boxed object
                // through the default equality comparer, which works only when both columns hold
                // Guid values.
                var productionPhasesWithElementIDs = attribDormerioDataRows.AsEnumerable().Join(
                        attribElementPrecastDataRows.AsEnumerable(),
                        AttribDormerio => AttribDormerio["ObjectID"],
                        AttribElementPrecast => AttribElementPrecast["ObjectID"],
                        (AttribDormerio, AttribElementPrecast) => new { AttribDormerio, AttribElementPrecast })
                        .Where(a => (Guid)a.AttribDormerio["Dormerio_GUID"] == Dormerio_GUID)
                        .OrderBy(a => Convert.ToInt32(a.AttribDormerio["Dormerio_Text"]))
                        .Select(a => (Guid)a.AttribDormerio["ObjectID"]);

                // ToList fixes the result before the next loop clears Dormerio_Text. If the
                // deferred query were enumerated after that loop, the OrderBy would see nulls, and
                // Convert.ToInt32(null) yields 0 for every row.
                orderPositionsGuidsToDelete = productionPhasesWithElementIDs.ToList();
                // This clears Dormerio_Text on every matched row, including the rows that the next
                // loop drops from the list because they do have an assembly phase.
                for (int i = 0; i < orderPositionsGuidsToDelete.Count; i++)
                {
                    // Rows from GetChanges belong to a copied table, so the export set's own row
                    // is looked up by ID. Writing there changes the data that will be exported.
                    var row = exportSets["tabAttribDormerio"].GetDataRow(orderPositionsGuidsToDelete[i]);
                    // An ID with no row in the export set is skipped.
                    if (row != null)
                        row["Dormerio_Text"] = null;
                }

                // Removes each ID that the database query linked to the phase, leaving the
                // elements without one.
                for (int i = 0; i < set.Count; i++)
                {
                    // Reads ObjectID from the set's tabObject table by row position, from 0 up to
                    // Count minus 1.
                    Guid _currentObjectID = (Guid)set.DataSet.Tables["tabObject"].Rows[i]["ObjectID"];
                    if (orderPositionsGuidsToDelete.Contains(_currentObjectID))
                        orderPositionsGuidsToDelete.Remove(_currentObjectID);
                }
            }

            // The list may still be empty if every candidate has the phase or nothing matched.
            return orderPositionsGuidsToDelete;
        }

        /// <summary>
        /// Collects the State values of tabAttribElementState rows in the export sets whose element
        /// matches typGuid, tb_Guid as Dormerio_GUID and elementUUId as Dormerio_ID. A null
        /// exportSets throws here, because Count is read before any check.
        /// </summary>
        public List<Guid> GetStateGuidsForElementUUIdAndTBGuid(Guid tb_Guid, Guid typGuid, int elementUUId, ref Dictionary<string, CDbSet> exportSets)
        {

            // This list is returned empty when exportSets has no entries, when nothing matches, or
            // when reading fails.
            List<Guid> listOfStateGuids = new List<Guid>();

            if (exportSets.Count > 0)
            {
                // Any failure inside this block, such as a missing key, a DBNull cast or a column
                // type that does not fit a cast, ends in the catch below.
                try
                {

                    // Joins whole tables on ObjectID, unchanged rows included. Each state row of a
                    // matching element adds one entry, so duplicates are possible. Dormerio_ID
                    // must hold Int64 values for the long cast; elementUUId 42 matches 42L after
                    // widening.
                    var stateItems =
                        exportSets["tabAttribDormerio"].DataSet.Tables["tabAttribDormerio"].AsEnumerable().
                            Join(exportSets["tabAttribElement"].DataSet.Tables["tabAttribElement"].AsEnumerable(),
                                 AttribDormerio => AttribDormerio["ObjectID"],
                                 AttribElement => AttribElement["ObjectID"],
                                 (AttribDormerio, AttribElement) => new { AttribDormerio, AttribElement }).
                            Join(exportSets["tabAttribElementState"].DataSet.Tables["tabAttribElementState"].AsEnumerable(),
                                 a => a.AttribElement["ObjectID"],
                                 AttribElementState => AttribElementState["ObjectID"],
                                 (a, AttribElementState) => new { a, AttribElementState }).
                            Where(a => (Guid)a.a.AttribElement["ElementTyp"] == typGuid && (Guid)a.a.AttribDormerio["Dormerio_GUID"] == tb_Guid && (long)a.a.AttribDormerio["Dormerio_ID"] == elementUUId).
                            Select(a => new { StateID = a.AttribElementState["State"] });

                    // The query is deferred and only runs here, so cast errors come up inside this
                    // loop and therefore inside the try.
                    foreach (var stateItem in stateItems)
                    {
                        // State must hold a Guid; DBNull fails the cast and clears the list.
                        listOfStateGuids.Add((Guid)stateItem.StateID);
                    }

                }
                catch
                {
                    // Removes entries added before the failure, so the caller gets either a
                    // complete list or an empty one.
                    listOfStateGuids.Clear();
                }
            }

            // The caller receives the collected State IDs, possibly with repeats.
            return listOfStateGuids;
        }




        #endregion
    }

    #endregion

}
