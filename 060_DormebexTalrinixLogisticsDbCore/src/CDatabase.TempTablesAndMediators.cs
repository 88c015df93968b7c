/*
 * Extends the partial CDatabase with several groups of members: lookups over element, relation and
 * attribute tables, checks for planning units booked on a production facility, lazily loaded empty
 * temp tables, and many lazily created, cached mediator and catalog objects. Query methods build
 * SQL text, fill a typed set through Populate, and return either the set or its first row. Most
 * properties create their object on first read, keep it in a field and return that same instance
 * afterwards. Objects tied to the current TIM mandant are dropped together by ClearMandantCatalogs
 * whenever that mandant changes or the TIM mandant mediator is reset, so their next read rebuilds
 * them for the new mandant.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
using Dormebex.Talrinix.Logistics.DbCore.Helpers;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public partial class CDatabase : CDbConnection
    {
        #region HelperFunctions

        /// <summary>
        /// Finds the product type that belongs to both the given element type and the current TIM
        /// mandant. Candidates are the ObjectIDs of the entries GetOppositeRelationSet returns for
        /// the element type under "ProductType-ElementType". Each candidate is then checked through
        /// its own "Mandant-Object" relations. Returns Guid.Empty when there is no relation or no
        /// candidate matches.
        /// </summary>
        private Guid GetProductTypeByElementType(Guid elementTypeID)
        {
            CRelationSet productTypeRelationSet = GetOppositeRelationSet(elementTypeID, "ProductType-ElementType");
            if (productTypeRelationSet == null || productTypeRelationSet.Count == 0)
            {
                return Guid.Empty;
            }

            for (int i = 0; i < productTypeRelationSet.Count; i++)
            {
                // Only the first mandant relation of a candidate is compared, so a product type
                // linked to several mandants matches only if the current one comes first. Example:
                // candidate A with mandant M1 and B with mandant M2, current mandant M2: A fails
                // and B is returned. Reading CurrentTIMMandant may load and persist the mandant on
                // its first use.
                CRelationSet mandantRelationSet = GetOppositeRelationSet(productTypeRelationSet[i].ObjectID, "Mandant-Object");
                if (mandantRelationSet != null && mandantRelationSet.Count != 0 && mandantRelationSet[0].ObjectID == this.CurrentTIMMandant)
                {
                    return productTypeRelationSet[i].ObjectID;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Appends to elementLst the IDs of the children of parentID that are either steel
        /// assemblies by type or have a Leaf child. The list is never cleared, so repeated calls
        /// with the same parent add the same IDs again. A missing or empty child set leaves the
        /// list unchanged.
        /// </summary>
        public void GetBuildingModelElements(Guid parentID, ref List<Guid> elementLst)
        {
            CElementSet setUnits = GetAllChildElements(parentID);
            if (setUnits == null || setUnits.Count == 0)
            {
                return;
            }

            for (int i = 0; i < setUnits.Count; i++)
            {
                CElement unit = setUnits[i];
                // Because of short-circuiting, IsConcreteElement runs its own child query only for
                // units whose type is not a steel assembly. Each such unit therefore costs one
                // extra database read.
                if (IsSteelAssembly(unit.ElementTyp) || IsConcreteElement(unit))
                {
                    elementLst.Add(unit.ObjectID);
                }
            }
        }

        /// <summary>
        /// Returns true exactly when ElementTyp equals one of the steel assembly type IDs listed
        /// below, and false for any other value. A new steel assembly type is recognised here only
        /// once it is added to this list.
        /// </summary>
        public bool IsSteelAssembly(Guid ElementTyp)
        {
            if (ElementTyp != ElementTypes.Steel.SteelAssembly &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyBeam &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyColumn &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyPlate &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyTruss &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyPurlin &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyEavesBeam &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyRoofBeam &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyRoofGirder &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyRafter &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyJoist &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyCraneBeam &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyHandRail &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyStairTread &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyStairStringer &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyLadder &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyCagedLadder &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyGablePost &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyDoorPost &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyTrimmer &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyCladdingRail &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyCleat &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyWallPanel &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyRoofPanel &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyShimPlate &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyAnchorPlate &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyBracket &&
               ElementTyp != ElementTypes.Steel.SteelAssemblyWindbrace)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Treats an element as concrete when at least one of its children has type
        /// ElementTypes.Elementbound.Leaf. An element without children is never concrete. The loop
        /// stops at the first Leaf it finds.
        /// </summary>
        private bool IsConcreteElement(CElement element)
        {
            CElementSet setUnits = GetAllChildElements(element.ObjectID);
            if (setUnits == null || setUnits.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < setUnits.Count; i++)
            {
                if (setUnits[i].ElementTyp == ElementTypes.Elementbound.Leaf)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hands the mandant ID to the CopySystemMaterials stored procedure wrapper. Nothing is
        /// returned, and any error handling is left to that wrapper.
        /// </summary>
        public void CopySystemMaterials(Guid mandantID)
        {
            CStoredProcedures.CopySystemMaterials(this, mandantID);
        }

        #endregion

        #region Attrib-Functions

        /// <summary>
        /// Reads the tree definition rows stored under this ObjectID and returns the first one, or
        /// null when none exists. The Guid goes into the SQL text in its default hyphenated form
        /// inside quotes.
        /// </summary>
        public CAttribCSGTreeDefinition GetAttribCSGTreeDefinition(Guid ObjectID)
        {
            // Populate runs the select and fills the set. The query has no ORDER BY, so if several
            // rows share the ObjectID, which one becomes data[0] depends on the order the database
            // returns them.
            CAttribCSGTreeDefinitionSet data = new CAttribCSGTreeDefinitionSet(this, "SELECT * FROM tabAttribCSGTreeDefinition WHERE ObjectID='" + ObjectID + "'");
            data.Populate();
            if (data.Count == 0)
            {
                return null;
            }

            return data[0];
        }

        /// <summary>
        /// Same pattern as GetAttribCSGTreeDefinition, for object definitions: the first matching
        /// row, or null.
        /// </summary>
        public CAttribCSGObjectDefinition GetAttribCSGObjectDefinition(Guid objectID)
        {
            CAttribCSGObjectDefinitionSet data = new CAttribCSGObjectDefinitionSet(this, "SELECT * FROM tabAttribCSGobjectDefinition WHERE ObjectID='" + objectID + "'");
            data.Populate();
            if (data.Count == 0)
            {
                return null;
            }
            return data[0];
        }

        /// <summary>
        /// Returns the populated set even when it is empty, so callers test Count rather than null,
        /// unlike the single-row getter above.
        /// </summary>
        public CAttribCSGObjectDefinitionSet GetAttribCSGObjectDefinitionSet(Guid ObjectID)
        {
            CAttribCSGObjectDefinitionSet data = new CAttribCSGObjectDefinitionSet(this, "SELECT * FROM tabAttribCSGObjectDefinition WHERE ObjectID='" + ObjectID + "'");
            data.Populate();
            return data;
        }

        /// <summary>
        /// Reports whether any planning unit is placed on bedID on the given day. The facility must
        /// have one of two fixed facility type IDs. The day must fall between the unit's StartDate
        /// and EndDate, both ends included, with times removed through tortetra_func_getDateOnly.
        /// Example: a unit running from the 3rd to the 5th matches the 3rd, 4th and 5th of that
        /// month.
        /// </summary>
        public bool ExistPlanningUnitBedBed(Guid bedID, DateTime date)
        {
            // The date is written as day.month.year and converted with SQL Server style 103, which
            // reads the day first. Changing only one of the two formats would swap day and month
            // or make the conversion fail.
            string commandText =
                "SELECT COUNT(dbo.tabAttribPlanningUnit.ObjectID) " +
                "FROM   dbo.tabAttribPlanningUnit INNER JOIN " +
                "       dbo.tabAttribProductionFacility ON dbo.tabAttribPlanningUnit.ProductionFacilityID = dbo.tabAttribProductionFacility.ObjectID " +
                "WHERE (dbo.tabAttribPlanningUnit.ProductionFacilityID = '" + bedID + "') AND " +
                "      (dbo.tabAttribProductionFacility.ProductionFacilityTyp = '9548FC2A-2C09-4e84-8570-7F1721C89D83' OR " +
                "       dbo.tabAttribProductionFacility.ProductionFacilityTyp = '27C8B6DD-09EB-4071-B5E3-FFA001EAE855') AND " +
                "      (dbo.tortetra_func_getDateOnly(Convert(datetime,'" + date.ToString("dd.MM.yyyy") + "',103)) >= dbo.tortetra_func_getDateOnly (dbo.tabAttribPlanningUnit.StartDate))  AND " +
                "      (dbo.tortetra_func_getDateOnly(Convert(datetime,'" + date.ToString("dd.MM.yyyy") + "',103)) <= dbo.tortetra_func_getDateOnly (dbo.tabAttribPlanningUnit.EndDate)) ";

            // The connection is opened here only when it was not already open, and closed in
            // finally only in that case. A caller that already holds an open connection therefore
            // still has it open after this call.
            bool myToConnect = (SqlConnection.State != System.Data.ConnectionState.Open);
            try
            {
                if (myToConnect)
                {
                    this.Connect();
                }

                IDbCommand command = CDbConnection.NewSqlCommand(this);
                command.CommandText = commandText;

                TIMStackFrame.WriteLine(command.CommandText);

                // GetSafeInt turns the scalar COUNT result into an int. Any count above zero
                // yields true.
                int countElements = CDbTools.GetSafeInt(command.ExecuteScalar());
                if (countElements > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // After the exception is passed to DelegateException, the method reports false if
                // control returns here.
                CDbTools.DelegateException(e, "ExistPlanningUnitBedBed failed!");
                return false;
            }
            finally
            {
                if (myToConnect)
                {
                    this.Disconnect();
                }
            }
            return false;
        }

        /// <summary>
        /// This overload matches a shift instead of a date range. A planning unit counts when it is
        /// on bedID, its StartDate falls on the given day, and a "PlanningUnit-Shift" relation
        /// links it to shiftID. Unlike the two-argument overload, it applies no facility type
        /// filter, ignores EndDate and writes no trace line.
        /// </summary>
        public bool ExistPlanningUnitBedBed(Guid bedID, DateTime date, Guid shiftID)
        {
            // string.Format puts bedID, the day.month.year date and shiftID into slots 0, 1 and 2.
            // The date again relies on style 103 reading the day first.
            string commandText = string.Format(
                    " SELECT COUNT(pu.ObjectID) \r\n" +
                    "                    FROM   dbo.tabAttribPlanningUnit pu \r\n" +
                    "                    INNER JOIN \r\n" +
                    "                    dbo.tabRelation rels \r\n" +
                    "                    ON pu.ObjectID=rels.ObjectID AND rels.RelationName='PlanningUnit-Shift'\r\n" +
                    "                    WHERE \r\n" +
                    "                    (pu.ProductionFacilityID = '{0}') AND\r\n" +
                    "                    (dbo.tortetra_func_getDateOnly(Convert(datetime,'{1}',103)) = dbo.tortetra_func_getDateOnly (pu.StartDate)) AND\r\n" +
                    "                    rels.RelationObjectID='{2}'", bedID, date.ToString("dd.MM.yyyy"), shiftID);

            // Uses the same conditional open and close as the other overload, so an already open
            // connection stays open.
            bool myToConnect = (SqlConnection.State != System.Data.ConnectionState.Open);
            try
            {
                if (myToConnect)
                {
                    this.Connect();
                }

                IDbCommand command = CDbConnection.NewSqlCommand(this);
                command.CommandText = commandText;

                int countElements = CDbTools.GetSafeInt(command.ExecuteScalar());
                if (countElements > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "ExistPlanningUnitBedBed failed!");
                return false;
            }
            finally
            {
                if (myToConnect)
                {
                    this.Disconnect();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first owner history row stored with projectID as its ObjectID, or null when
        /// there is none.
        /// </summary>
        public CAttribOwnerHistory GetAttribOwnerHistory(Guid projectID)
        {
            CAttribOwnerHistorySet data = new CAttribOwnerHistorySet(this, "SELECT * FROM tabAttribOwnerHistory WHERE ObjectID = '" + projectID.ToString() + "'");
            data.Populate();
            if (data.Count == 0)
            {
                return null;
            }
            return data[0];
        }

        /// <summary>
        /// Returns the first geometry row for objectID, or null. GetAttribCSGobjectGeometrySet
        /// below runs the same query but returns the whole set, which is empty when nothing
        /// matches.
        /// </summary>
        public CAttribCSGobjectGeometry GetAttribCSGobjectGeometry(Guid objectID)
        {
            CAttribCSGobjectGeometrySet data = new CAttribCSGobjectGeometrySet(this, "SELECT * FROM tabAttribCSGobjectGeometry WHERE (ObjectID='" + objectID + "')");
            data.Populate();
            if (data.Count == 0)
            {
                return null;
            }

            return data[0];
        }

        public CAttribCSGobjectGeometrySet GetAttribCSGobjectGeometrySet(Guid objectID)
        {
            CAttribCSGobjectGeometrySet data = new CAttribCSGobjectGeometrySet(this, "SELECT * FROM tabAttribCSGobjectGeometry WHERE (ObjectID='" + objectID + "')");
            data.Populate();
            return data;
        }

        #endregion // Attrib-Functions
        #region "AttributInterface Implementations"

        /// <summary>
        /// Generic single-row reader. It creates a set of the runtime type attribSet through
        /// reflection, fills it with every column of attribTableName for the given ObjectID, and
        /// returns the first row, or null when there is none. attribSet must derive from CDbSet and
        /// declare an instance constructor, public or not, that takes (CDatabase, string). The
        /// table name is placed into the SQL exactly as passed, so it must be a valid table name.
        /// </summary>
        public CDbTable GetAttribSetForObject(Type attribSet, string attribTableName, Guid ObjectID)
        {
            #region Parameter Aufbereitung

            System.Type[] paramTypes = new System.Type[2];
            paramTypes[0] = typeof(CDatabase);
            paramTypes[1] = typeof(string);

            // The constructor is looked up by its exact parameter list (CDatabase, string). This
            // matches how the typed sets in this file are built from this database and a select
            // string.
            System.Reflection.ConstructorInfo cInfo = attribSet.GetConstructor(
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Public, null,
                System.Reflection.CallingConventions.HasThis, paramTypes, null);

            #endregion // Parameter Aufbereitung
            #region DataSelect

            string select = "SELECT " + attribTableName + ".* " +
                            "FROM   " + attribTableName + " " +
                            "WHERE ObjectID = " + "'" + ObjectID + "'";

            #endregion
            #region DataResturn
            // Invoke passes this database and the select text to that constructor. The cast
            // succeeds only if the type derives from CDbSet.
            CDbSet data = (CDbSet)cInfo.Invoke(new object[] { this, select });
            data.Populate();

            if (data.Count == 0)
            {
                return null;
            }

            return data[0];
            #endregion
        }

        /// <summary>
        /// Follows the same reflection path as GetAttribSetForObject but returns the whole
        /// populated set. It returns null rather than an empty set when no row matches, so callers
        /// must check for null.
        /// </summary>
        public CDbSet GetAttribFullSetForObject(Type attribSet, string attribTableName, Guid ObjectID)
        {
            #region Parameter Aufbereitung

            System.Type[] paramTypes = new System.Type[2];
            paramTypes[0] = typeof(CDatabase);
            paramTypes[1] = typeof(string);

            System.Reflection.ConstructorInfo cInfo = attribSet.GetConstructor(
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Public, null,
                System.Reflection.CallingConventions.HasThis, paramTypes, null);

            #endregion // Parameter Aufbereitung
            #region DataSelect

            string select = "SELECT " + attribTableName + ".* " +
                            "FROM   " + attribTableName + " " +
                            "WHERE ObjectID = " + "'" + ObjectID + "'";

            #endregion
            #region DataResturn
            CDbSet data = (CDbSet)cInfo.Invoke(new object[] { this, select });
            data.Populate();

            if (data.Count == 0)
            {
                return null;
            }

            return data;
            #endregion
        }

        #endregion // AttributInterface Implementations

        #region Geometry Templates

        /// <summary>
        /// Loads the geometry templates linked to a project. It joins tabRelation rows that have
        /// the project as ObjectID, the template as RelationObjectID and the RelationName
        /// "Project-GeometryTemplate". The returned set is populated and may be empty.
        /// </summary>
        public CAttrib__Set<CAttribGeometryTemplate> GetProjectGeomatryTemplates(Guid projectID)
        {
            string select =
                "SELECT gt.* " +
                "FROM tabAttribGeometryTemplate gt INNER JOIN " +
                "tabRelation r ON gt.ObjectID = r.RelationObjectID " +
                "WHERE r.ObjectID = '" + projectID + "' AND " +
                      "RelationName = '" + "Project-GeometryTemplate" + "' ";

            CAttrib__Set<CAttribGeometryTemplate> data = new CAttrib__Set<CAttribGeometryTemplate>(this, select);
            data.Populate();
            return data;
        }

        /// <summary>
        /// Loads every geometry template row, with no project or validity filter.
        /// </summary>
        public CAttrib__Set<CAttribGeometryTemplate> GetGeomatryTemplates()
        {
            string select =
                "SELECT gt.* " +
                "FROM tabAttribGeometryTemplate gt ";

            CAttrib__Set<CAttribGeometryTemplate> data = new CAttrib__Set<CAttribGeometryTemplate>(this, select);
            data.Populate();
            return data;
        }
        #endregion

        #region "Dataset Tables"
        /// <summary>
        /// Builds a bracketed temp table name from the current user's account and the dependency
        /// ID; nothing is appended for ID zero. Example: account "abc" with ID 42 gives
        /// "[tempStatusDependency_abc_42]", and ID 0 gives "[tempStatusDependency_abc_]".
        /// </summary>
        internal string StatusDependencyTableName(long depenencyID)
        {
            return "[tempStatusDependency_" + Session.CurrentUser.Account + "_" + (depenencyID == 0 ? "" : depenencyID.ToString()) + "]";
        }

        /// <summary>
        /// Runs the stored procedure named by name_UDT and fills a BaseDataSetForTempSet with its
        /// result, so the table gets that result's columns. The command timeout is 180 seconds. On
        /// any exception the error goes to DelegateException and null is returned.
        /// </summary>
        internal BaseDataSetForTempSet GetEmptyDataTablefromUDT(string name_UDT)
        {
            try
            {
                IDbCommand spCmd = CDbConnection.NewSqlCommand(this);
                spCmd.CommandType = System.Data.CommandType.StoredProcedure;
                spCmd.CommandTimeout = 180;
                spCmd.CommandText = name_UDT;

                BaseDataSetForTempSet table = new BaseDataSetForTempSet(this, spCmd);
                table.Populate();
                return table;
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "GetEmptyDataTablefromUDT " + name_UDT + " failed!");
                return null;
            }
        }


        /// <summary>
        /// Each temp table property below loads its set once from the named procedure and keeps it
        /// in its field. Later reads reuse the same set and its first table, including any rows
        /// callers have already added. If loading fails, the field stays null and the next read
        /// tries again.
        /// </summary>
        public DataTable TempTORFlagTable
        {
            get
            {
                if (temporaryTORDBSet == null)
                    temporaryTORDBSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempLORFlagUDT");
                return temporaryTORDBSet.DataSet.Tables[0];
            }
        }

        public DataTable TempNavigator3DTableForProject
        {
            get
            {
                if (tempNavigator3DSet == null)
                    tempNavigator3DSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempNavigator3DUDT");
                return tempNavigator3DSet.DataSet.Tables[0];
            }
        }

        public DataTable TempTopologyHierarchyTable
        {
            get
            {
                if (tempTopologyHierarchySet == null)
                    tempTopologyHierarchySet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempTopologyUDT");
                return tempTopologyHierarchySet.DataSet.Tables[0];
            }
        }

        public DataTable TempAssemblerTable
        {
            get
            {
                // TempAssemblerTable, TempElementStatusTable, TemPPLockTable, TemElementIDTable
                // and TempAccordanceTestsTable all call the same procedure. Each keeps its own
                // set, so they share columns but hold separate rows.
                if (tempAssemblerSet == null)
                    tempAssemblerSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempObjectNameUDT");
                return tempAssemblerSet.DataSet.Tables[0];
            }
        }

        public DataTable TempMunitecTable
        {
            get
            {
                if (tempMunitecTableSet == null)
                    tempMunitecTableSet = GetEmptyDataTablefromUDT("dbo.GetEmptyMunitecTableUDT");
                return tempMunitecTableSet.DataSet.Tables[0];
            }
        }
        public DataTable TempElementStatusTable
        {
            get
            {
                if (tempElementStatusSet == null)
                    tempElementStatusSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempObjectNameUDT");
                return tempElementStatusSet.DataSet.Tables[0];
            }
        }

        public DataTable TemPPLockTable
        {
            get
            {
                if (tempPPLockTableSet == null)
                    tempPPLockTableSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempObjectNameUDT");
                return tempPPLockTableSet.DataSet.Tables[0];
            }
        }

        public DataTable TemElementIDTable
        {
            get
            {
                if (tempElementIDTableSet == null)
                    tempElementIDTableSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempObjectNameUDT");
                return tempElementIDTableSet.DataSet.Tables[0];
            }
        }

        public DataTable TempAccordanceTestsTable
        {
            get
            {
                if (tempAccordanceTestsSet == null)
                    tempAccordanceTestsSet = GetEmptyDataTablefromUDT("dbo.GetEmptyTempObjectNameUDT");
                return tempAccordanceTestsSet.DataSet.Tables[0];
            }
        }

        #endregion
        #region "UserSettings"
        /// <summary>
        /// Creates the user settings data set from this database on first read and returns its
        /// ObjectID. The set is kept, so later reads return the ID of that same instance.
        /// </summary>
        public Guid UserSettingsID
        {
            get
            {
                if (userSettingsDataSet == null)
                {
                    userSettingsDataSet = new Dormebex.Talrinix.Logistics.DataSets.UserSettingsDataSet(this);
                }

                if (userSettingsDataSet == null)
                {
                    throw new InvalidOperationException("User settings data set not initialized!");
                }
                return userSettingsDataSet.ObjectID;
            }
        } 
        #endregion

        #region "Mediators"
        /// <summary>
        /// The mediators in this region follow one pattern: created on first read, kept in their
        /// field, and returned unchanged afterwards. They take no mandant argument, and
        /// ClearMandantCatalogs does not reset them. ProjectMediator holds the set that
        /// GetProjectSet returned on the first read.
        /// </summary>
        public CProjectSet ProjectMediator
        {
            get
            {
                if (projectMediator == null)
                {
                    projectMediator = GetProjectSet();
                }

                return projectMediator;
            }
        }

        public ElementTypeMediator ElementTypeMediator
        {
            get
            {
                if (elementTypeMediator == null)
                {
                    elementTypeMediator = new ElementTypeMediator(this);
                }

                return elementTypeMediator;
            }
        }

        public SFunctionMediator SFunctionMediator
        {
            get
            {
                if (sFunctionMediator == null)
                {
                    sFunctionMediator = new SFunctionMediator(this);
                }

                return sFunctionMediator;
            }
        }

        public MaterialTypeMediator MaterialTypeMediator
        {
            get
            {
                if (materialTypeMediator == null)
                {
                    materialTypeMediator = new MaterialTypeMediator(this);
                }

                return materialTypeMediator;
            }
        }


        public PhaseTypeMediator PhaseTypeMediator
        {
            get
            {
                if (phaseTypeMediator == null)
                {
                    phaseTypeMediator = new PhaseTypeMediator(this);
                }
                return phaseTypeMediator;
            }
        }

        /// <summary>
        /// Created with Guid.Empty as its second constructor argument.
        /// </summary>
        public PropertySettingsColumns PropertySettingsColumnsActive
        {
            get
            {
                if (propertySettingsColumns == null)
                {
                    propertySettingsColumns = new PropertySettingsColumns(this, Guid.Empty);
                }
                return propertySettingsColumns;
            }
        }

        public ObjectTypeMediator ObjectTypeMediator
        {
            get
            {
                if (objectTypeMediator == null)
                {
                    objectTypeMediator = new ObjectTypeMediator(this);
                }
                return objectTypeMediator;
            }
        }
            
        
        public ProductionFacilityTypeMediator ProductionFacilityTypeMediator
        {
            get
            {
                if (productionFacilityTypeMediator == null)
                {
                    productionFacilityTypeMediator = new ProductionFacilityTypeMediator(this);
                }
                return productionFacilityTypeMediator;
            }
        }

        public FreeAttribTypeMediator FreeAttribTypeMediator
        {
            get
            {
                if (freeAttribTypeMediator == null)
                {
                    freeAttribTypeMediator = new FreeAttribTypeMediator(this);
                }
                return freeAttribTypeMediator;
            }
        }

        /// <summary>
        /// Unlike the others in this region, BaseObjectMediator has a setter. A caller can install
        /// its own instance, and assigning null makes the next read create a fresh one from this
        /// database.
        /// </summary>
        public BaseObjectMediator BaseObjectMediator
        {
            get
            {
                if (baseObjectMediator == null)
                {
                    baseObjectMediator = new BaseObjectMediator(this);
                }
                return baseObjectMediator;
            }
            set
            {
                baseObjectMediator = value;
            }
        }

        public StatusMediator StatusMediator
        {
            get
            {
                if (statusMediator == null)
                {
                    statusMediator = new StatusMediator(this);
                }
                return statusMediator;
            }
        }

        public RelationTypeMediator RelationTypeMediator
        {
            get
            {
                if (relationTypeMediator == null)
                {
                    relationTypeMediator = new RelationTypeMediator(this);
                }
                return relationTypeMediator;
            }
        }

        public AddressMediator AddressMediator
        {
            get
            {
                if (addressMediator == null)
                {
                    addressMediator = new AddressMediator(this);
                }
                return addressMediator;
            }
        }

        public PPModuleMediator PPModuleMediator
        {
            get
            {
                if (ppModuleMediator == null)
                {
                    ppModuleMediator = new PPModuleMediator(this);
                }
                return ppModuleMediator;
            }
        }

        /// <summary>
        /// Has no lazy creation. It returns whatever was last assigned and stays null until a
        /// caller sets it.
        /// </summary>
        public ReportsMediator PPReportsMediator
        {
            get
            {
                return ppReportsMediator;
            }
            set
            {
                ppReportsMediator = value;
            }
        }
        #endregion

        #region "Database base properties"
        
        /// <summary>
        /// The result of the file stream check is cached behind a separate flag because false is a
        /// valid answer. Without the flag, a false result would repeat the check on every read.
        /// </summary>
        public bool ExistsSQLFileStream
        {
            get 
            {
                if (!m_bInitExistsSQLFileStream)
                {
                    m_bExistsSQLFileStream = CSQLFileStream.ExistsSQLFileStream(Session);
                    m_bInitExistsSQLFileStream = true;
                }
                return m_bExistsSQLFileStream; 
            }

        }

        /// <summary>
        /// Resets both the flag and the cached value, so the next read of ExistsSQLFileStream asks
        /// CSQLFileStream again.
        /// </summary>
        public void ClearInitSQLFileStream()
        {
            m_bInitExistsSQLFileStream = false;
            m_bExistsSQLFileStream = false;
        }

        /// <summary>
        /// Reads the value of one fixed free attribute that is marked valid and caches it in
        /// m_pathForExtraFiles. Because the cache test is IsNullOrEmpty, an empty or missing value
        /// is queried again on every read. Connect and Disconnect are called regardless of the
        /// connection's current state.
        /// </summary>
        public string PathForExtraFilesFromAdmin
        {
            get
            {
                if (string.IsNullOrEmpty(m_pathForExtraFiles))
                {
                    string commandText =
                        "SELECT " +
                        "tabAttribStringAttrib.Value FROM dbo.tabAttribStringAttrib INNER JOIN " +
                        "            dbo.tabObject ON dbo.tabAttribStringAttrib.FreeAttribID = dbo.tabObject.ObjectID INNER JOIN " +
                        "            dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
                        "WHERE (dbo.tabObject.ObjectID = '97B97DE1-4D70-4dab-8404-903E7BE0B491') AND (dbo.tabObject.ObjectName = N'FreeAttrib') AND (dbo.tabAttribGeneral.IsObjectValid = 1)";

                    try
                    {
                        Connect();

                        IDbCommand command = CDbConnection.NewSqlCommand(this);
                        command.CommandType = System.Data.CommandType.Text;
                        command.CommandText = commandText;
                        // ExecuteScalar yields the first column of the first row, or null when no
                        // row matches. GetSafeString converts that into the cached string.
                        m_pathForExtraFiles = CDbTools.GetSafeString(command.ExecuteScalar());
                    }
                    catch (Exception e)
                    {
                        // If ExecuteScalar throws, the assignment above never runs, so the field
                        // keeps its previous value after the error is passed on.
                        CDbTools.DelegateException(e);
                    }
                    finally
                    {
                        Disconnect();
                    }
                }

                return m_pathForExtraFiles;
            }
        }

        /// <summary>
        /// Empties the cache so the next read of PathForExtraFilesFromAdmin queries the database
        /// again.
        /// </summary>
        public void ClearPathForExtraFiles()
        {
            m_pathForExtraFiles = String.Empty;
        }

        /// <summary>
        /// Uses the same lookup, connection handling and caching as PathForExtraFilesFromAdmin, for
        /// a different fixed free attribute ID. An empty value is queried again on each read.
        /// </summary>
        public string URLForReportServerFromAdmin
        {
            get
            {
                if (string.IsNullOrEmpty(m_urlForReportServer))
                {

                    string commandText =
                        "SELECT " +
                        "tabAttribStringAttrib.Value FROM dbo.tabAttribStringAttrib INNER JOIN " +
                        "            dbo.tabObject ON dbo.tabAttribStringAttrib.FreeAttribID = dbo.tabObject.ObjectID INNER JOIN " +
                        "            dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
                        "WHERE (dbo.tabObject.ObjectID = '8D45A6E0-02A9-41ae-88AA-0E15DF59AD9A') AND (dbo.tabObject.ObjectName = N'FreeAttrib') AND (dbo.tabAttribGeneral.IsObjectValid = 1)";

                    try
                    {
                        Connect();

                        IDbCommand command = CDbConnection.NewSqlCommand(this);
                        command.CommandType = System.Data.CommandType.Text;
                        command.CommandText = commandText;
                        m_urlForReportServer = CDbTools.GetSafeString(command.ExecuteScalar());
                    }
                    catch (Exception e)
                    {
                        CDbTools.DelegateException(e);
                    }
                    finally
                    {
                        Disconnect();
                    }
                }

                return m_urlForReportServer;
            }
        }

        /// <summary>
        /// Empties the cached value so the next read of URLForReportServerFromAdmin queries again.
        /// </summary>
        public void ClearUrlForReportServer()
        {
            m_urlForReportServer = String.Empty;
        }

        #endregion





        #region "Mandant"
        /// <summary>
        /// Guid.Empty in currentTIMMandant means the mandant is not yet loaded. The first read
        /// loads the mandant persisted for the current user's ObjectID and keeps it only if
        /// TIMMandantMediator contains it. Otherwise it takes the mediator's Default and saves that
        /// back for the user. If Default were Guid.Empty, the field would stay unloaded and the
        /// load and save would repeat on every read.
        /// </summary>
        public Guid CurrentTIMMandant
        {
            get
            {
                if (currentTIMMandant == Guid.Empty)
                {
                    PersistMandantDataSet dataSet = new PersistMandantDataSet(this, Session.CurrentUser.ObjectID);

                    Guid mid = dataSet.CurrentTIMMandant;
                    if (mid != Guid.Empty && this.TIMMandantMediator.Contains(mid))
                    {
                        currentTIMMandant = mid;
                    }
                    else
                    {
                        currentTIMMandant = this.TIMMandantMediator.Default;
                        dataSet.CurrentTIMMandant = currentTIMMandant;
                        dataSet.Save();
                    }
                }
                return currentTIMMandant;
            }
            // A value equal to the cached one, or one TIMMandantMediator does not contain, is
            // ignored without any error. Otherwise the new mandant is stored in the field and
            // saved for the user, and then ClearMandantCatalogs drops every mandant-bound
            // mediator. The field is updated first so that those mediators are rebuilt with the
            // new mandant on their next read.
            set
            {
                if (currentTIMMandant != value && this.TIMMandantMediator.Contains(value))
                {
                    PersistMandantDataSet dataSet = new PersistMandantDataSet(this, Session.CurrentUser.ObjectID);
                    currentTIMMandant = value;
                    dataSet.CurrentTIMMandant = currentTIMMandant;
                    dataSet.Save();
                    ClearMandantCatalogs();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the mandant is Guid.Empty. Reading CurrentTIMMandant here
        /// may trigger its first load.
        /// </summary>
        public string CurrentTIMMandantName
        {
            get
            {
                return this.CurrentTIMMandant == Guid.Empty ? String.Empty : this.TIMMandantMediator.GetMandantName(this.CurrentTIMMandant);
            }
        }

        /// <summary>
        /// MandantMediator of type CAD. Neither the TIM mandant setter nor ClearMandantCatalogs
        /// resets it.
        /// </summary>
        public MandantMediator CADMandantMediator
        {
            get
            {
                if (cadMandantMediator == null)
                {
                    cadMandantMediator = new MandantMediator(this, Views.MandantType.CAD);
                }
                return cadMandantMediator;
            }
        }

        /// <summary>
        /// The setter accepts only null and throws ArgumentException for anything else. A reset
        /// clears and drops the mediator, marks the current mandant as not loaded, and drops the
        /// mandant-bound mediators. The next read of CurrentTIMMandant then loads again against a
        /// freshly created mediator.
        /// </summary>
        public MandantMediator TIMMandantMediator
        {
            get
            {
                if (timMandantMediator == null)
                {
                    timMandantMediator = new MandantMediator(this, Views.MandantType.TIM);
                }
                return timMandantMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");
               
                if (timMandantMediator != null)
                {
                    timMandantMediator.Clear();
                    timMandantMediator = null;
                }

                currentTIMMandant = Guid.Empty;
                ClearMandantCatalogs();
            }
        }

        /// <summary>
        /// Each mandant-bound mediator below is created with the value of CurrentTIMMandant at its
        /// first read and keeps that value. Their setters accept only null, which clears and drops
        /// the cached instance so the next read builds a new one for the mandant current at that
        /// time. Any other value throws ArgumentException.
        /// </summary>
        public CommunicationAppMediator CommunicationAppMediator
        {
            get
            {
                if (communicationAppMediator == null)
                {
                    communicationAppMediator = new CommunicationAppMediator(this, this.CurrentTIMMandant);
                }
                return communicationAppMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (communicationAppMediator != null)
                {
                    communicationAppMediator.Clear();
                    communicationAppMediator = null;
                }
            }
        }

        /// <summary>
        /// The element and pallet export mediators are separate DataExportMediator instances. They
        /// differ only in the export type passed to the constructor.
        /// </summary>
        public DataExportMediator ElementDataExportMediator
        {
            get
            {
                if (elementDataExportMediator == null)
                {
                    elementDataExportMediator = new DataExportMediator(this, DataExport_Type.Element_Type, this.CurrentTIMMandant, DataExportMediator.Data_export);
                }
                return elementDataExportMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (elementDataExportMediator != null)
                {
                    elementDataExportMediator.Clear();
                    elementDataExportMediator = null;
                }
            }
        }

        public DataExportMediator PalletDataExportMediator
        {
            get
            {
                if (palletDataExportMediator == null)
                {
                    palletDataExportMediator = new DataExportMediator(this, DataExport_Type.Palette_Type, this.CurrentTIMMandant, DataExportMediator.Data_export);
                }
                return palletDataExportMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (palletDataExportMediator != null)
                {
                    palletDataExportMediator.Clear();
                    palletDataExportMediator = null;
                }
            }
        }

        public ShiftMediator ShiftMediator
        {
            get
            {
                if (shiftMediator == null)
                {
                    shiftMediator = new ShiftMediator(this, this.CurrentTIMMandant);
                }
                return shiftMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (shiftMediator != null)
                {
                    shiftMediator.Clear();
                    shiftMediator = null;
                }
            }
        }

        public RoleMediator RoleMediator
        {
            get
            {
                if (roleMediator == null)
                {
                    roleMediator = new RoleMediator(this, this.CurrentTIMMandant);
                }
                return roleMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (roleMediator != null)
                {
                    roleMediator.Clear();
                    roleMediator = null;
                }
            }
        }

        public ProductTypeMediator ProductTypeMediator
        {
            get
            {
                if (productTypeMediator == null)
                {
                    productTypeMediator = new ProductTypeMediator(this, this.CurrentTIMMandant);
                }
                return productTypeMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (productTypeMediator != null)
                {
                    productTypeMediator.Clear();
                    productTypeMediator = null;
                }
            }
        }

        public ComplexityMediator ComplexityMediator
        {
            get
            {
                if (complexityMediator == null)
                {
                    complexityMediator = new ComplexityMediator(this, this.CurrentTIMMandant);
                }
                return complexityMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (complexityMediator != null)
                {
                    complexityMediator.Clear();
                    complexityMediator = null;
                }
            }
        }

        public ResourceMediator ResourceMediator
        {
            get
            {
                if (resourceMediator == null)
                {
                    resourceMediator = new ResourceMediator(this, this.CurrentTIMMandant);
                }
                return resourceMediator;
            }
            set
            {
                if (value != null)
                    throw new ArgumentException("Only null to reset mediator!");

                if (resourceMediator != null)
                {
                    resourceMediator.Clear();
                    resourceMediator = null;
                }
            }
        }

        /// <summary>
        /// Keeps one mediator per facility type in productionFacilityMediators. The first request
        /// for a type creates a mediator with the current mandant and stores it, and later requests
        /// for that type return the stored one. A mandant change empties the dictionary through
        /// ResetProductionFacilityMediators.
        /// </summary>
        public ProductionFacilityMediator ProductionFacilityMediator(Guid type)
        {
            ProductionFacilityMediator m;
            if (productionFacilityMediators.TryGetValue(type, out m))
                return m;
             m = new ProductionFacilityMediator(this, type, this.CurrentTIMMandant, true);
            if (m != null)
                productionFacilityMediators.Add(type, m);
            return m;
        }
         
        /// <summary>
        /// Calls Clear on every cached mediator before emptying the dictionary, so instances that
        /// callers still hold are cleared as well.
        /// </summary>
        public void ResetProductionFacilityMediators()
        {
            foreach (ProductionFacilityMediator m in productionFacilityMediators.Values)
                m.Clear();
            productionFacilityMediators.Clear();
        }

        /// <summary>
        /// Assigning null through each setter runs that mediator's Clear and drops it, and the
        /// per-type facility mediators are reset too. Mediators created without a mandant, and the
        /// CAD mandant mediator, are left as they are. Any new mediator built with
        /// CurrentTIMMandant must be added here, or it keeps serving the old mandant after a
        /// switch.
        /// </summary>
        private void ClearMandantCatalogs()
        {
            this.CommunicationAppMediator = null;
            this.ElementDataExportMediator = null;
            this.PalletDataExportMediator = null;
            this.ShiftMediator = null;
            this.RoleMediator = null;
            this.ProductTypeMediator = null;
            this.ComplexityMediator = null;
            this.ResourceMediator = null;
            this.ResetProductionFacilityMediators();
        }
        #endregion

        #region "Material Catalogs"

        /// <summary>
        /// The material catalog mediators take only the database, are created once on first read,
        /// and are not reset by ClearMandantCatalogs.
        /// </summary>
        public MaterialCADFactoryMediator MaterialCADFactoryMediator
        {
            get
            {
                if (materialCADFactoryMediator == null)
                {
                    materialCADFactoryMediator = new MaterialCADFactoryMediator(this);
                }
                return materialCADFactoryMediator;
            }
        }

        public MaterialSteelGradeMediator MaterialSteelGradeMediator
        {
            get
            {
                if (materialSteelGradeMadiator == null)
                {
                    materialSteelGradeMadiator = new MaterialSteelGradeMediator(this);
                }
                return materialSteelGradeMadiator;
            }
        }

        public MaterialLatticeGirderMediator MaterialLatticeGirderMediator
        {
            get
            {
                if (materialLatticeGirderMadiator == null)
                {
                    materialLatticeGirderMadiator = new MaterialLatticeGirderMediator(this);
                }
                return materialLatticeGirderMadiator;
            }
        }

        public MaterialConcreteGradeMediator MaterialConcreteGradeMediator
        {
            get
            {
                if (materialConcreteGradeMediator == null)
                {
                    materialConcreteGradeMediator = new MaterialConcreteGradeMediator(this);
                }
                return materialConcreteGradeMediator;
            }
        }

        #endregion
    }
}
