/*
 * Builds SQL SELECT text for attribute, geometry, type, communication and related tables, passes
 * it to a typed set class constructed with this connection, calls Populate to fill the set, and
 * returns either the whole set or its first row. Single-row getters return null when nothing
 * matches. Set getters mostly return the populated set even when it is empty, but
 * GetAttribPictureSet and GetAttribElementSet return null instead. String arguments go through
 * QuoteSqlLiteral, which doubles single quotes before they are embedded in quoted literals, while
 * Guid and integer arguments are formatted straight into the text. DeleteGeometryCommandSet and
 * DeleteAttribImage load rows the same way and then call Delete on each one; only
 * DeleteAttribImage wraps the deletes in BeginTransaction, Commit and Abort.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region documentation

    /// <summary>
    /// This class handles the PPDb base actions. 
    /// </summary>

    #endregion


    public partial class CDatabase : CDbConnection
    {
        #region database access methods
        #region Element operation
        #region CRelationSet GetElementOperationRelationSet(Guid elementObjectID)
        /// <summary>
        /// Returns the relation rows owned by the element whose target object has a
        /// tabAttribOperation row. The nested join "tabAttribOperation INNER JOIN tabObject ON ...
        /// ON tabRelation.RelationObjectID = tabAttribOperation.ObjectID" first pairs each
        /// operation with its object, then matches that pair to the relation's target. The alias
        /// tabObject_1 is the element side, so elementObjectID filters on the relation's owner.
        /// Only tabRelation columns are selected, so the set holds relations, not operations. An
        /// element with no operations gives an empty set.
        /// </summary>
        public CRelationSet GetElementOperationRelationSet(Guid elementObjectID)
        {
            CRelationSet relationSet = new CRelationSet(this, "SELECT     tabRelation.*\r\n                                                        FROM         tabRelation INNER JOIN\r\n                                                        tabObject AS tabObject_1 ON tabRelation.ObjectID = tabObject_1.ObjectID INNER JOIN\r\n                                                        tabAttribOperation INNER JOIN\r\n                                                        tabObject ON tabAttribOperation.ObjectID = tabObject.ObjectID ON tabRelation.RelationObjectID = tabAttribOperation.ObjectID WHERE tabObject_1.ObjectID='" + elementObjectID.ToString() + "'");
            relationSet.Populate();
            return relationSet;
        }
        #endregion
        #endregion
        #region CAttribGeometry3D GetAttribGeometry3D(Guid objectID)
        /// <summary>
        /// Returns the object's 3D geometry row, or null when there is none. The query has no ORDER
        /// BY, so if several rows share the ObjectID, the database's row order decides which one is
        /// returned.
        /// </summary>
        public CAttribGeometry3D GetAttribGeometry3D(Guid objectID)
        {
            CAttribGeometry3DSet attribSet = new CAttribGeometry3DSet(this, "SELECT * FROM tabAttribGeometry3D WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0)
            {
                return null;
            }
            return attribSet[0];
        }
        #endregion
        #region CAttribGeometry3DSet GetCrossSectionGeometry3DSet(Guid crossSectionObjectID )
        /// <summary>
        /// Follows relations named 'CrossSection-Geometry3D' from the cross-section
        /// (tabRelation.ObjectID) to geometry rows whose ObjectID equals the relation's
        /// RelationObjectID. Relations of any other name are ignored. The set can hold several
        /// geometries, or none.
        /// </summary>
        public CAttribGeometry3DSet GetCrossSectionGeometry3DSet(Guid crossSectionObjectID)
        {
            CAttribGeometry3DSet a = new CAttribGeometry3DSet(this, "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation \r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabRelation.RelationName = 'CrossSection-Geometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + crossSectionObjectID.ToString() + "'");
            a.Populate();
            return a;
        }
        #endregion
        #region CAttribGeometry3DSet GetCrossSectionParGeometry3DSet(Guid crossSectionObjectID )
        /// <summary>
        /// Same join as GetCrossSectionGeometry3DSet, but the relation name is
        /// 'CrossSection-ParGeometry3D'. For the same cross-section the two methods therefore read
        /// different relation kinds and can return different geometry rows.
        /// </summary>
        public CAttribGeometry3DSet GetCrossSectionParGeometry3DSet(Guid crossSectionObjectID)
        {
            CAttribGeometry3DSet a = new CAttribGeometry3DSet(this, "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation\r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabRelation.RelationName = 'CrossSection-ParGeometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + crossSectionObjectID.ToString() + "'");
            a.Populate();
            return a;
        }
        #endregion
        #region CAttribGeometryCommandSet GetGeometryCommandSet(Guid geometryObjectID)
        /// <summary>
        /// Sorts the commands by N ascending, so indexing the returned set from 0 upward walks the
        /// commands in their stored sequence.
        /// </summary>
        public CAttribGeometryCommandSet GetGeometryCommandSet(Guid geometryObjectID)
        {
            CAttribGeometryCommandSet attribSet = new CAttribGeometryCommandSet(this, "SELECT * FROM tabAttribGeometryCommand WHERE ObjectID='" + geometryObjectID.ToString() + "' order by N");
            attribSet.Populate();
            return attribSet;
        }

        /// <summary>
        /// Loads the same ordered command rows as GetGeometryCommandSet and calls Delete on each
        /// one in index order. No transaction is opened here and no exception is caught, so an
        /// exception from Delete reaches the caller.
        /// </summary>
        public void DeleteGeometryCommandSet(Guid geometryObjectID)
        {
            CAttribGeometryCommandSet attribSet = new CAttribGeometryCommandSet(this, "SELECT * FROM tabAttribGeometryCommand WHERE ObjectID='" + geometryObjectID.ToString() + "' order by N");
            attribSet.Populate();
            if (attribSet.Count == 0) return;

            for (Int32 i = 0; i < attribSet.Count; i++)
            {
                CAttribGeometryCommand geometryCommand =  attribSet[i];
                geometryCommand.Delete();
            }
        }
        #endregion
        #region CAttribGeometryParCommandSet GetGeometryParCommandSet(Guid geometryObjectID)
        /// <summary>
        /// Reads the parametric command table for the geometry. Like GetGeometryCommandSet, it
        /// orders by N so the set follows the command sequence.
        /// </summary>
        public CAttribGeometryParCommandSet GetGeometryParCommandSet(Guid geometryObjectID)
        {
            CAttribGeometryParCommandSet attribSet = new CAttribGeometryParCommandSet(this, "SELECT * FROM tabAttribGeometryParCommand WHERE ObjectID='" + geometryObjectID.ToString() + "' order by N");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribCrossSectionVarSet GetCrossSectionVarSet(Guid crossSectionObjectID)
        /// <summary>
        /// Returns all variable rows of the cross-section with no ORDER BY, so callers should not
        /// rely on their order.
        /// </summary>
        public CAttribCrossSectionVarSet GetCrossSectionVarSet(Guid crossSectionObjectID)
        {
            CAttribCrossSectionVarSet attribSet = new CAttribCrossSectionVarSet(this, "SELECT * FROM tabAttribCrossSectionVar WHERE ObjectID='" + crossSectionObjectID.ToString() + "'");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribElementCrossSectionSet GetElementCrossSectionSet(Guid objectID, Guid geo3DID)
        /// <summary>
        /// Returns the element's cross-section rows, limited to those whose geometry command
        /// (joined on AttribGeometryCommandID) belongs to geometry geo3DID. A cross-section row
        /// whose command belongs to another geometry is excluded. Rows are ordered by the command's
        /// N, so the set follows the geometry's command sequence.
        /// </summary>
        public CAttribElementCrossSectionSet GetElementCrossSectionSet(
            Guid objectID,
            Guid geo3DID)
        {
            CAttribElementCrossSectionSet attribSet =
                new CAttribElementCrossSectionSet(
                this,
                "SELECT tabAttribElementCrossSection.* FROM tabAttribElementCrossSection INNER JOIN tabAttribGeometryCommand ON tabAttribGeometryCommand.AttribGeometryCommandID = tabAttribElementCrossSection.AttribGeometryCommandID WHERE tabAttribElementCrossSection.ObjectID='" + objectID.ToString() + "' AND tabAttribGeometryCommand.ObjectID ='" + geo3DID.ToString() + "' ORDER BY tabAttribGeometryCommand.N");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CTemplateVersion GetTemplateVersion(String fileName)
        /// <summary>
        /// Picks the newest version of a template file: rows are sorted by UpdateDate descending
        /// and index 0 is returned. When no row exists, it returns a newly built CTemplateVersion
        /// with four zeros and two DateTime.MinValue dates instead of null, so callers always
        /// receive an object to inspect.
        /// </summary>
        public CTemplateVersion GetTemplateVersion(String fileName)
        {
            // A file name such as "a'b.xml" is written as 'a''b.xml'. If fileName is null,
            // QuoteSqlLiteral returns null, and C# concatenation renders null as an empty string,
            // giving FileName = ''.
            String pCmdText = "SELECT * FROM tabTemplateVersion WHERE FileName = '" + QuoteSqlLiteral(fileName) + "' ORDER BY UpdateDate DESC";
            CTemplateVersionSet templateVersionSet = new CTemplateVersionSet(this, pCmdText);
            templateVersionSet.Populate();
            if (templateVersionSet.Count == 0) return new CTemplateVersion(this, 0, 0, 0, 0, DateTime.MinValue, DateTime.MinValue);
            return templateVersionSet[0];
        }
        #endregion
        #region CAttribTypeSet GetMaterialAttribTypeSet()
        /// <summary>
        /// The filter o.ObjectName = 'MaterialElementType' sits in the inner-join condition; for an
        /// inner join this selects the same rows as a WHERE clause would. Thirteen columns are
        /// listed explicitly rather than a.*, and no ORDER BY is applied.
        /// </summary>
        public CAttribTypeSet GetMaterialAttribTypeSet()
        {
            CAttribTypeSet attribTypeSet = new CAttribTypeSet(this, "SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType  FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'MaterialElementType'");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribTypeSet GetElementAttribTypeSet()
        /// <summary>
        /// Uses the same thirteen-column list as GetMaterialAttribTypeSet, for types owned by the
        /// 'ElementType' object, and orders them by Type_Id.
        /// </summary>
        public CAttribTypeSet GetElementAttribTypeSet()
        {
            CAttribTypeSet attribTypeSet = new CAttribTypeSet(this, "SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'ElementType' ORDER BY a.Type_Id");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribFormatSet GetAttribFormatSet()
        /// <summary>
        /// Returns the format rows owned by the 'ElementType' object. Selecting a.* keeps only
        /// tabAttribFormat columns, even though tabObject is joined for the filter.
        /// </summary>
        public CAttribFormatSet GetAttribFormatSet()
        {
            CAttribFormatSet attribFormatSet = new CAttribFormatSet(this, "SELECT a.* FROM tabAttribFormat a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'ElementType'");
            attribFormatSet.Populate();
            return attribFormatSet;
        }
        #endregion
        #region CAttribTypeSet GetAttribTypeSet(string objectName)
        /// <summary>
        /// General form of the fixed-name type lookups, taking the owning object's name as an
        /// argument with its quotes doubled. It selects every tabAttribType column (a.*), unlike
        /// GetMaterialAttribTypeSet and GetElementAttribTypeSet(), which list thirteen columns. No
        /// ORDER BY is applied.
        /// </summary>
        public CAttribTypeSet GetAttribTypeSet(string objectName)
        {
            CAttribTypeSet attribTypeSet = new CAttribTypeSet(this, "SELECT a.* FROM dbo.tabAttribType a INNER JOIN dbo.tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = '" + QuoteSqlLiteral(objectName) + "'");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribFormatSet GetAttribFormatSet(string objectName)
        /// <summary>
        /// Format counterpart of GetAttribTypeSet(string): it returns every format row whose owning
        /// object has the given name, unordered.
        /// </summary>
        public CAttribFormatSet GetAttribFormatSet(string objectName)
        {
            CAttribFormatSet attribFormatSet = new CAttribFormatSet(this, "SELECT a.* FROM dbo.tabAttribFormat a INNER JOIN dbo.tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = '" + QuoteSqlLiteral(objectName) + "'");
            attribFormatSet.Populate();
            return attribFormatSet;
        }
        #endregion
        #region CAttribTypeSet GetElementAttribTypeSet(string resourceID)
        /// <summary>
        /// Despite the set return type, the query is TOP 1 and selects only ObjectID, so the set
        /// holds at most one row, and only that column comes from this query. RTRIM on both sides
        /// ignores trailing spaces, so "R1  " matches a stored "R1". Only AppFlag values 0, 31, 32
        /// and 63 qualify, and sorting them descending makes the highest flag win. For example,
        /// rows with AppFlag 0 and 32 for the same name return the row with 32.
        /// </summary>
        public CAttribTypeSet GetElementAttribTypeSet(string resourceID)
        {
            CAttribTypeSet attribTypeSet =
                new CAttribTypeSet(
                this,
                "SELECT TOP 1 ObjectID FROM tabAttribType WHERE "+
                "(RTRIM(ResourceNameID) = RTRIM('" + QuoteSqlLiteral(resourceID) + "')) and AppFlag IN (0, 31, 32, 63) order by AppFlag desc");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribFormat GetAttribFormat(Guid objectID)
        /// <summary>
        /// Returns the object's format row, or null when there is none. With no ORDER BY, the first
        /// of several matching rows is whichever the database returns first.
        /// </summary>
        public CAttribFormat GetAttribFormat(Guid objectID)
        {
            CAttribFormatSet attribFormatSet =
                new CAttribFormatSet(
                this,
                "SELECT tabAttribFormat.* FROM tabAttribFormat WHERE ObjectID = '" + objectID.ToString() + "'");
            attribFormatSet.Populate();
            if (attribFormatSet.Count == 0) return null;
            return attribFormatSet[0];
        }
        #endregion
        #region CAttribType GetAttribType(Guid objectID)
        /// <summary>
        /// Loads the same thirteen columns as GetElementAttribTypeSet(), filtered by ObjectID, and
        /// returns the first row or null.
        /// </summary>
        public CAttribType GetAttribType(Guid objectID)
        {
            CAttribTypeSet attribTypeSet =
                new CAttribTypeSet(
                this,
                "SELECT AttribTypeID, ObjectID, IconID, ResourceNameID, PreviousType, PreviousSubType, AppFlag, VisibilityFlag, AttributeFlag, SortIndex, Type_Id, Topology_Id, IFCType FROM tabAttribType WHERE ObjectID = '" + objectID.ToString() + "'");
            attribTypeSet.Populate();
            if (attribTypeSet.Count == 0) return null;
            return attribTypeSet[0];
        }
        #endregion
        #region CAttribTypeSet GetPhaseAttribTypeSet()
        /// <summary>
        /// Returns the types owned by 'PhaseType', ordered by PreviousType rather than Type_Id, so
        /// callers see them in PreviousType order.
        /// </summary>
        public CAttribTypeSet GetPhaseAttribTypeSet()
        {
            CAttribTypeSet attribTypeSet =
                new CAttribTypeSet(
                this,
                "SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'PhaseType' ORDER BY PreviousType");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribTypeSet GetElement2DAttribTypeSet()
        /// <summary>
        /// Returns the 'Element2DType' types with all columns (a.*), ordered by PreviousType like
        /// the phase types.
        /// </summary>
        public CAttribTypeSet GetElement2DAttribTypeSet()
        {
            CAttribTypeSet attribTypeSet = new CAttribTypeSet(
                this,
                "SELECT a.* FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'Element2DType' ORDER BY PreviousType");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CPlanningUnitElementSet GetPlanningUnitElementSet(Guid PlanningUnitID)
        /// <summary>
        /// No SQL is written here: the planning unit id goes to the CPlanningUnitElementSet
        /// constructor, which decides what Populate loads.
        /// </summary>
        public CPlanningUnitElementSet GetPlanningUnitElementSet(Guid PlanningUnitID)
        {
            CPlanningUnitElementSet CPUElementlist = new CPlanningUnitElementSet(this, PlanningUnitID);
            CPUElementlist.Populate();
            return CPUElementlist;
        }
        #endregion
        #region CAttribTypeSet GetProductionFacilityAttribTypeSet()
        /// <summary>
        /// Returns the 'ProductionFacilityType' types with the thirteen-column list and no ORDER
        /// BY.
        /// </summary>
        public CAttribTypeSet GetProductionFacilityAttribTypeSet()
        {
            CAttribTypeSet attribTypeSet =
                new CAttribTypeSet(
                this,
                "SELECT a.AttribTypeID, a.ObjectID, a.IconID, a.ResourceNameID, a.PreviousType, a.PreviousSubType, a.AppFlag, a.VisibilityFlag, a.AttributeFlag, a.SortIndex, a.Type_Id, a.Topology_Id, a.IFCType FROM tabAttribType a INNER JOIN tabObject o ON a.ObjectID = o.ObjectID AND o.ObjectName = 'ProductionFacilityType'");
            attribTypeSet.Populate();
            return attribTypeSet;
        }
        #endregion
        #region CAttribProductionFacilitySet GetAttribProductionFacilitySet(Guid objectID)
        /// <summary>
        /// Returns every production-facility row of the object; the set may be empty.
        /// </summary>
        public CAttribProductionFacilitySet GetAttribProductionFacilitySet(Guid objectID)
        {
            CAttribProductionFacilitySet attribSet = new CAttribProductionFacilitySet(this, "SELECT * FROM tabAttribProductionFacility WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribStateSet GetAttribStateSet(Guid objectID)
        /// <summary>
        /// Returns every state row of the object as a set. GetAttribState further down reads the
        /// same rows but returns only the first one.
        /// </summary>
        public CAttribStateSet GetAttribStateSet(Guid objectID)
        {
            CAttribStateSet attribSet = new CAttribStateSet(this, "SELECT * FROM tabAttribState WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribStateSet GetAttribStateSet()
        /// <summary>
        /// The parameterless constructor leaves the choice of query to CAttribStateSet, as do the
        /// other getters that pass only this (object types, relation types, unit names and material
        /// surfaces).
        /// </summary>
        public CAttribStateSet GetAttribStateSet()
        {
            CAttribStateSet attribSet = new CAttribStateSet(this);
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CObjectTypeSet GetObjectTypeSet()
        public CObjectTypeSet GetObjectTypeSet()
        {
            CObjectTypeSet objectTypeSet = new CObjectTypeSet(this);
            objectTypeSet.Populate();
            return objectTypeSet;
        }
        #endregion
        #region CRelationTypeSet GetRelationTypeSet()
        public CRelationTypeSet GetRelationTypeSet()
        {
            CRelationTypeSet relationTypeSet = new CRelationTypeSet(this);
            relationTypeSet.Populate();
            return relationTypeSet;
        }
        #endregion
        #region Int32 GetRelationTypeCount(String objectName)
        /// <summary>
        /// Counts the relation types whose name, cut at its first '-', equals objectName. For
        /// example, with "CrossSection-Geometry3D", "CrossSection-ParGeometry3D" and
        /// "Element-Operation", the name "CrossSection" yields 2. Each call reloads the whole
        /// relation-type set through GetRelationTypeSet.
        /// </summary>
        public Int32 GetRelationTypeCount(String objectName)
        {
            Int32 count = 0;
            CRelationTypeSet relationTypeSet = GetRelationTypeSet();
            for (Int32 i = 0; i < relationTypeSet.Count; i++)
            {
                Int32 index = relationTypeSet[i].RelationName.IndexOf("-");
                if (index < 0) continue;
                string pattern = relationTypeSet[i].RelationName;
                // Cuts the name at the first '-' so "CrossSection-Geometry3D" is compared as
                // "CrossSection". A relation name without '-' is skipped above and not counted.
                pattern = pattern.Remove(index);
                // string.CompareTo is culture-sensitive and case-sensitive, so "crosssection" does
                // not match "CrossSection". A null objectName compares as greater than 0, so
                // nothing is counted and the result is 0.
                if (pattern.CompareTo(objectName) == 0)
                    count++;
            }
            return count;
        }
        #endregion

        #region Communication
        #region CCommunicationSet GetCommunicationSet(Int16 commandId, Int16 commandState, Int32 receiverId)
        /// <summary>
        /// Each integer is written between quotes, so commandId 3 becomes CommandId='3'. Every
        /// matching communication row is returned, and the set may be empty.
        /// </summary>
        public CCommunicationSet GetCommunicationSet(Int16 commandId, Int16 commandState, Int32 receiverId)
        {
            CCommunicationSet communicationSet = new CCommunicationSet(this, "SELECT * FROM Communication WHERE (CommandId='" + commandId + "') AND (CommandState='" + commandState + "') AND (ReceiverId='" + receiverId + "')");
            communicationSet.Populate();
            return communicationSet;
        }
        #endregion
        #region CCommunication GetCommunication(Int32 communicationId, Int32 senderId, Int32 receiverId, Int16 commandId)
        /// <summary>
        /// Matches on all four values together (communication, sender, receiver and command ids)
        /// and returns the first row or null.
        /// </summary>
        public CCommunication GetCommunication(Int32 communicationId, Int32 senderId, Int32 receiverId, Int16 commandId)
        {
            CCommunicationSet communicationSet = new CCommunicationSet(this, "SELECT * FROM Communication WHERE (CommunicationId='" + communicationId + "') AND (SenderId='" + senderId + "') AND (ReceiverId='" + receiverId + "') AND (CommandId='" + commandId + "')");
            communicationSet.Populate();
            if (communicationSet.Count == 0) return null;
            return communicationSet[0];
        }
        #endregion
        #endregion

        #region AttribUnitName
        #region CAttribUnitNameSet GetUnitNameSet()
        public CAttribUnitNameSet GetUnitNameSet()
        {
            CAttribUnitNameSet attribSet = new CAttribUnitNameSet(this);
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribUnitName GetUnitName(Guid objectID)
        /// <summary>
        /// Returns the unit name row of the object, or null. GetUnitNameSet above loads all unit
        /// names through the set's own default query.
        /// </summary>
        public CAttribUnitName GetUnitName(Guid objectID)
        {
            CAttribUnitNameSet attribSet = new CAttribUnitNameSet(this, "SELECT * FROM tabAttribUnitName WHERE ObjectID = '" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0)
                return null;
            else
                return attribSet[0];
        }
        #endregion
        #endregion

        #region AttribGeneral
        #region CAttribGeneral GetAttribGeneral(Guid objectID)
        /// <summary>
        /// Looks up the general attribute row by the object's id and returns null when there is
        /// none.
        /// </summary>
        public CAttribGeneral GetAttribGeneral(Guid objectID)
        {
            CAttribGeneralSet attribSet = new CAttribGeneralSet(this, "SELECT * FROM tabAttribGeneral WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribGeneral GetAttribGeneral(string objectName)
        /// <summary>
        /// Matches names ignoring case and trailing spaces, because UPPER(RTRIM(...)) is applied to
        /// both sides. For example, "Proj A " finds a stored "proj a". Leading spaces still count.
        /// If several rows match, the first one the database returns is used.
        /// </summary>
        public CAttribGeneral GetAttribGeneral(string objectName)
        {
            CAttribGeneralSet attribSet = new CAttribGeneralSet(this, "SELECT * FROM tabAttribGeneral WHERE UPPER(RTRIM(Name))=UPPER(RTRIM('" + QuoteSqlLiteral(objectName) + "'))");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribGeneral GetAttribGeneralName(string objectName)
        /// <summary>
        /// Does not read tabAttribGeneral. It selects the result of the database function
        /// dbo.GetProjectName for the quoted argument as a single column named Name, so the
        /// returned object is built from that one column only.
        /// </summary>
        public CAttribGeneral GetAttribGeneralName(string objectName)
        {
            CAttribGeneralSet attribSet = new CAttribGeneralSet(this, "SELECT dbo.GetProjectName('" + QuoteSqlLiteral(objectName) + "') AS Name");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribObjectLog
        #region CAttribObjectLog GetAttribObjectLog(Guid objectID)
        /// <summary>
        /// Returns the object's log row, or null when the object has none.
        /// </summary>
        public CAttribObjectLog GetAttribObjectLog(Guid objectID)
        {
            CAttribObjectLogSet attribSet = new CAttribObjectLogSet(this, "SELECT * FROM tabAttribObjectLog WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribPicture
        #region CAttribPictureSet GetAttribPictureSet(Guid objectID)
        /// <summary>
        /// Unlike most set getters in this class, this returns null rather than an empty set when
        /// the object has no pictures. Callers must therefore check for null before using Count or
        /// the indexer.
        /// </summary>
        public CAttribPictureSet GetAttribPictureSet(Guid objectID)
        {
            CAttribPictureSet attribSet = new CAttribPictureSet(this, "SELECT * FROM tabAttribPicture WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet;
        }
        #endregion
        #region CAttribPictureSet GetAttribPictureSet(Guid objectID, PictureType type)
        public CAttribPictureSet GetAttribPictureSet(Guid objectID, PictureType type)
        {
            // The PictureType value is cast to Int16 and written quoted, so a member whose value
            // is 2 gives Type='2'. As in the overload above, an empty result becomes null.
            CAttribPictureSet attribSet = new CAttribPictureSet(this, "SELECT * FROM tabAttribPicture WHERE (ObjectID='" + objectID.ToString() + "') AND (Type='" + ((Int16)type).ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet;
        }
        #endregion
        #region CAttribPicture GetAttribPicture(Guid objectID,PictureType type)
        /// <summary>
        /// Uses the same object-and-type filter as the set overload but returns only the first
        /// matching picture, or null.
        /// </summary>
        public CAttribPicture GetAttribPicture(Guid objectID, PictureType type)
        {
            CAttribPictureSet attribSet = new CAttribPictureSet(this, "SELECT * FROM tabAttribPicture WHERE (ObjectID='" + objectID.ToString() + "') AND (Type='" + ((Int16)type).ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion

        #region CAttribPicture GetAttribPicture(Guid objectID)
        /// <summary>
        /// Returns the first picture of any type through GetAttribPictureSet. With no ORDER BY in
        /// that query, which type comes first is not defined by this code.
        /// </summary>
        public CAttribPicture GetAttribPicture(Guid objectID)
        {
            CAttribPictureSet attribSet = GetAttribPictureSet(objectID);
            if (attribSet == null)
                return null;

            if (attribSet.Count == 0)
                return null;

            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribImage
        #region CAttribImage GetAttribImage(Guid objectID)
        /// <summary>
        /// Returns the first image of the object across all reports. Use the two-argument overload
        /// to select one report's image.
        /// </summary>
        public CAttribImage GetAttribImage(Guid objectID)
        {
            CAttribImageSet attribSet = new CAttribImageSet(this, "SELECT * FROM tabAttribImage WHERE (ObjectID='" + objectID.ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribImage GetAttribImage(Guid objectID,Guid reportID)
        /// <summary>
        /// Narrows the image lookup to a single report and returns the first match or null.
        /// </summary>
        public CAttribImage GetAttribImage(Guid objectID, Guid reportID)
        {
            CAttribImageSet attribSet = new CAttribImageSet(this, "SELECT * FROM tabAttribImage WHERE (ObjectID='" + objectID.ToString() + "') AND (ReportID='" + reportID.ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion

        #region DeleteAttribImage(Guid objectID,Guid reportID)
        /// <summary>
        /// Returns true when there is nothing to delete or when every delete is committed. It
        /// returns false when any step from BeginTransaction through Commit throws; that exception
        /// is caught and reported only through the false result. The rows are loaded before the
        /// transaction is opened.
        /// </summary>
        public Boolean DeleteAttribImage(Guid objectID, Guid reportID)
        {
            CAttribImageSet attribSet = new CAttribImageSet(this, "SELECT * FROM tabAttribImage WHERE (ObjectID='" + objectID.ToString() + "') AND (ReportID='" + reportID.ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return true;

            try
            {
                // Opening the transaction before the first Delete and committing only after the
                // loop puts all deletes of the object and report in one transaction.
                BeginTransaction();
                for (Int32 i = 0; i < attribSet.Count; i++)
                {
                    attribSet[i].Delete();
                }
                Commit();
            }
            catch (Exception)
            {
                // Abort runs for any exception in the try block, whether it was thrown by
                // BeginTransaction, one of the Delete calls, or Commit.
                Abort();
                return false;
            }
            return true;
        }
        #endregion
        #endregion
        #region AttribPlan
        #region CAttribPlan GetAttribPlan(Guid objectID)
        /// <summary>
        /// Returns the object's plan row, or null when there is none.
        /// </summary>
        public CAttribPlan GetAttribPlan(Guid objectID)
        {
            CAttribPlanSet attribSet = new CAttribPlanSet(this, "SELECT * FROM tabAttribPlan WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribPlanLevel
        #region CAttribPlanLevel GetAttribPlanLevel(Guid objectID)
        /// <summary>
        /// Returns the object's plan level row, or null. This is a separate table from
        /// tabAttribPlan above.
        /// </summary>
        public CAttribPlanLevel GetAttribPlanLevel(Guid objectID)
        {
            CAttribPlanLevelSet attribSet = new CAttribPlanLevelSet(this, "SELECT * FROM tabAttribPlanLevel WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribGeometry
        #region CAttribGeometry GetAttribGeometry(Guid objectID)
        /// <summary>
        /// Reads tabAttribGeometry, which is a different table from tabAttribGeometry3D used by
        /// GetAttribGeometry3D, and returns the first row or null.
        /// </summary>
        public CAttribGeometry GetAttribGeometry(Guid objectID)
        {
            CAttribGeometrySet attribSet = new CAttribGeometrySet(this, "SELECT * FROM tabAttribGeometry WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribDormerio

        #region CAttribDormerio GetAttribDormerio(Guid objectID)
        /// <summary>
        /// Returns the Dormerio attribute row of the object, or null.
        /// </summary>
        public CAttribDormerio GetAttribDormerio(Guid objectID)
        {
            CAttribDormerioSet attribSet = new CAttribDormerioSet(this, "SELECT * FROM tabAttribDormerio WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion

        #region CAttribDormerio GetDormerioTeilbild(String ProjectName, Int32 TeilbildNumber, Guid TeilbildUUID)
        /// <summary>
        /// Finds one Dormerio row through three joins: the element row with the same ObjectID, and
        /// the general row of the element's LogParentID. It filters on a fixed element type, the
        /// parent's Name equal to the project name, the element's Nr, and the stored Dormerio_GUID.
        /// A row is returned only when exactly one matches, so zero or several matches both give
        /// null.
        /// </summary>
        public CAttribDormerio GetDormerioTeilbild(String ProjectName, Int32 TeilbildNumber, Guid TeilbildUUID)
        {
            // Doubles quotes directly instead of calling QuoteSqlLiteral. As a result, a null
            // ProjectName throws NullReferenceException here, whereas QuoteSqlLiteral would have
            // returned null.
            string SafeProjectName = ProjectName.Replace("'", "''");

            // The N prefix makes the project name a Unicode literal. TeilbildNumber is written
            // unquoted as a number, and TeilbildUUID is formatted by Guid.ToString inside the
            // concatenation, in the same hyphenated form as the other Guid filters.
            string SQL =
                "SELECT dbo.tabAttribDormerio.* " +
                "FROM   dbo.tabAttribDormerio INNER JOIN " +
                "       dbo.tabAttribElement ON dbo.tabAttribDormerio.ObjectID = dbo.tabAttribElement.ObjectID INNER JOIN " +
                "       dbo.tabAttribGeneral ON dbo.tabAttribElement.LogParentID = dbo.tabAttribGeneral.ObjectID " +
                "WHERE (dbo.tabAttribElement.ElementTyp = 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b') AND " +
                "      (dbo.tabAttribGeneral.Name = N'" + SafeProjectName + "') AND " +
                "      (dbo.tabAttribElement.Nr = " + TeilbildNumber.ToString() + ") AND " +
                "      (dbo.tabAttribDormerio.Dormerio_GUID = '" + TeilbildUUID + "')";

            CAttribDormerioSet attribSet = new CAttribDormerioSet(this, SQL);
            attribSet.Populate();

            // Requiring Count == 1 rather than Count > 0 means an ambiguous match is treated the
            // same as no match.
            return attribSet.Count == 1 ? attribSet[0] : null;
        }

        #endregion
        #endregion
        #region AttribMaterialElement
        #region CviewElementMaterialElement GetElementMaterialElement(Guid objectID)
        /// <summary>
        /// Reads the view viewElementMaterialElement filtered on ParentObjectID, not ObjectID, so
        /// the argument is the parent's id. The first row, or null, is returned.
        /// </summary>
        public CviewElementMaterialElement GetElementMaterialElement(Guid objectID)
        {
            CviewElementMaterialElementSet attribSet = new CviewElementMaterialElementSet(this, "SELECT * FROM viewElementMaterialElement WHERE ParentObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribElement
        #region CAttribElement GetAttribElement(Guid objectID)
        /// <summary>
        /// Returns the first element attribute row for the id, or null. GetAttribElementSet below
        /// returns the same rows as a set.
        /// </summary>
        public CAttribElement GetAttribElement(Guid objectID)
        {
            CAttribElementSet attribSet = new CAttribElementSet(this, "SELECT * FROM tabAttribElement WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion

        #region CAttribElementSet GetAttribElementSet(Guid objectID)
        /// <summary>
        /// Returns null instead of an empty set when the id has no element row, so callers must
        /// check for null before reading Count.
        /// </summary>
        public CAttribElementSet GetAttribElementSet(Guid objectID)
        {
            CAttribElementSet attribSet = new CAttribElementSet(this, "SELECT * FROM tabAttribElement WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet;
        }
        #endregion

        #endregion
        #region AttribMaterialSurface
        #region CAttribMaterialSurface GetAttribMaterialSurface(Guid objectID)
        /// <summary>
        /// Looks up the material surface by the owning object's id and returns the first row or
        /// null.
        /// </summary>
        public CAttribMaterialSurface GetAttribMaterialSurface(Guid objectID)
        {
            CAttribMaterialSurfaceSet attribSet = new CAttribMaterialSurfaceSet(this, "SELECT * FROM tabAttribMaterialSurface WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribMaterialSurface GetAttribMaterialSurface(Int32 diffuseColor, Int32 transparency)
        /// <summary>
        /// Finds a surface by exact integer colour and transparency, written unquoted. For example,
        /// 255 and 0 produce DiffuseColor = 255 AND Transparency = 0. If several surfaces share
        /// both values, the first one the database returns is used.
        /// </summary>
        public CAttribMaterialSurface GetAttribMaterialSurface(Int32 diffuseColor, Int32 transparency)
        {
            CAttribMaterialSurfaceSet attribSet = new CAttribMaterialSurfaceSet(this, "SELECT * FROM tabAttribMaterialSurface WHERE DiffuseColor = " + diffuseColor + " AND Transparency = " + transparency + " ");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribMaterialSurfaceSet GetAttribMaterialSurfaceSet()
        /// <summary>
        /// Loads all material surfaces through the set's default query.
        /// </summary>
        public CAttribMaterialSurfaceSet GetAttribMaterialSurfaceSet()
        {
            CAttribMaterialSurfaceSet attribSet = new CAttribMaterialSurfaceSet(this);
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #endregion

        #region CAttribElementSet GetAttribElement(List<Guid> objectIDs)
        /// <summary>
        /// Builds one IN list from the ids, so a single query loads all of them. For ids A and B
        /// the text becomes IN ('A', 'B'), because the separator is added only when another id
        /// follows. A null list returns null without querying.
        /// </summary>
        public CAttribElementSet GetAttribElement(List<Guid> objectIDs)
        {
            if (objectIDs == null) return null;

            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("Select * FROM tabAttribElement WHERE ObjectID IN (");
            for (Int32 i = 0; i < objectIDs.Count; i++)
            {
                cmdText.Append("'");
                // StringBuilder.Append(object) formats the Guid with its default ToString, giving
                // the same hyphenated form as the other Guid filters.
                cmdText.Append(objectIDs[i]);
                cmdText.Append("'");
                if (i + 1 < objectIDs.Count)
                    cmdText.Append(", ");
            }
            cmdText.Append(")");
            CAttribElementSet attribSet = new CAttribElementSet(this, cmdText.ToString());
            attribSet.Populate();
            return attribSet;
        }
        #endregion

        #region AttribElementState
        #region CAttribElementState GetAttribElementState(Guid objectID)
        /// <summary>
        /// Returns the element state row of the object, or null.
        /// </summary>
        public CAttribElementState GetAttribElementState(Guid objectID)
        {
            string pCmdText = "SELECT * FROM " + "tabAttribElementState" + " WHERE " +
                "ObjectID='" + objectID.ToString() + "'";
            CAttribElementStateSet attribSet = new CAttribElementStateSet(this, pCmdText);
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region bool StateInUse(Guid stateID)
        /// <summary>
        /// Checks only whether any element state references stateID: TOP(1) ObjectID loads at most
        /// one row, and its presence makes the result true.
        /// </summary>
        public bool StateInUse(Guid stateID)
        {
            string pCmdText = string.Format("SELECT TOP(1) ObjectID FROM {0} Where State='{1}'", "tabAttribElementState", stateID.ToString());
            CAttribElementStateSet attribSet = new CAttribElementStateSet(this, pCmdText);
            attribSet.Populate();
            if (attribSet.Count == 0) return false;
            return true;
        }
        #endregion

        #region CAttribStateSet GetElementAttribStateSet(Guid actualprojectGuid)
        /// <summary>
        /// Reads three columns (ObjectID, State and ProjectID) from viewState for the project into
        /// a CAttribStateSet. Only those columns come from this query, and the set may be empty.
        /// </summary>
        public CAttribStateSet GetElementAttribStateSet(Guid actualprojectGuid)
        {
            string pCmdText = "SELECT ObjectID, State, ProjectID FROM " + "viewState" + " WHERE " +
                "ProjectID='" + actualprojectGuid.ToString() + "'";
            CAttribStateSet attribSet = new CAttribStateSet(this, pCmdText);
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #endregion
        #region AttribExtraFiles
        #region CAttribExtraFiles GetAttribExtraFiles(Guid objectID)
        /// <summary>
        /// Returns the first extra-files row of the object, whatever its FileAddition, or null.
        /// </summary>
        public CAttribExtraFiles GetAttribExtraFiles(Guid objectID)
        {
            string pCmdText = "SELECT * FROM " + "tabAttribExtraFiles" + " WHERE " +
                "ObjectID='" + objectID.ToString() + "'";
            CAttribExtraFilesSet attribSet = new CAttribExtraFilesSet(this, pCmdText);
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion

        #region CAttribExtraFiles GetAttribExtraFiles(Guid objectID, CFileExtend.FileExtendType FileAddition)
        /// <summary>
        /// Tests FileAddition as a bit mask: a row matches when the stored value shares any bit
        /// with the argument. With argument 4, stored values 4, 5 and 6 match, but 2 and 8 do not.
        /// An enum value of 0 matches nothing, because x &amp; 0 is always 0.
        /// </summary>
        public CAttribExtraFiles GetAttribExtraFiles(Guid objectID, CFileExtend.FileExtendType FileAddition)
        {
            string pCmdText = "SELECT * FROM " + "tabAttribExtraFiles" + " WHERE " +
                "ObjectID='" + objectID.ToString() + "'" + " AND FileAddition&" + (int)FileAddition + ">0";
            CAttribExtraFilesSet attribSet = new CAttribExtraFilesSet(this, pCmdText);
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #region CAttribState GetAttribState(Guid objectID)
        /// <summary>
        /// Returns only the first state row of the object, or null; GetAttribStateSet(Guid) returns
        /// all of them.
        /// </summary>
        public CAttribState GetAttribState(Guid objectID)
        {
            CAttribStateSet attribSet = new CAttribStateSet(this, "SELECT * FROM tabAttribState WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribExtraAttrib
        #region CAttribExtraAttribSet GetAttribExtraAttribSet(Guid objectID)
        /// <summary>
        /// Returns the object's extra attributes ordered by Number, so the set's index order
        /// follows Number.
        /// </summary>
        public CAttribExtraAttribSet GetAttribExtraAttribSet(Guid objectID)
        {
            CAttribExtraAttribSet attribSet = new CAttribExtraAttribSet(this, "SELECT * FROM tabAttribExtraAttrib WHERE (ObjectID='" + objectID.ToString() + "') ORDER BY Number");
            attribSet.Populate();
            return attribSet;
        }
        #endregion
        #region CAttribExtraAttrib GetAttribExtraAttrib(Guid objectID,Int32 number)
        /// <summary>
        /// Selects the single extra attribute whose Number equals the argument, written quoted (for
        /// example, 7 becomes '7'). It returns the first match or null.
        /// </summary>
        public CAttribExtraAttrib GetAttribExtraAttrib(Guid objectID, Int32 number)
        {
            CAttribExtraAttribSet attribSet = new CAttribExtraAttribSet(this, "SELECT * FROM tabAttribExtraAttrib WHERE (ObjectID='" + objectID.ToString() + "') AND (Number='" + number + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribDataExport
        #region CAttribDataExport GetAttribDataExport(Guid objectID)
        /// <summary>
        /// Selects only four columns (AttribDataExportID, ObjectID, Type and Encoding), so those
        /// are the only columns of tabAttribDataExport that this query loads.
        /// </summary>
        public CAttribDataExport GetAttribDataExport(Guid objectID)
        {
            CAttribDataExportSet attribSet = new CAttribDataExportSet(this, "SELECT AttribDataExportID, ObjectID, Type, Encoding FROM tabAttribDataExport WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribFileExport
        #region CAttribFileExport GetAttribFileExport(Guid objectID)
        /// <summary>
        /// Returns the file export settings row of the object, or null.
        /// </summary>
        public CAttribFileExport GetAttribFileExport(Guid objectID)
        {
            CAttribFileExportSet attribSet = new CAttribFileExportSet(this, "SELECT * FROM tabAttribFileExport WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribFileExportReinforcementBundling
        #region CAttribFileExportReinforcementBundling GetAttribFileExportReinforcementBundling(Guid objectID)
        /// <summary>
        /// Returns the reinforcement-bundling export row of the object, or null.
        /// </summary>
        public CAttribFileExportReinforcementBundling GetAttribFileExportReinforcementBundling(Guid objectID)
        {
            CAttribFileExportReinforcementBundlingSet attribSet = new CAttribFileExportReinforcementBundlingSet(this, "SELECT * FROM tabAttribFileExportReinforcementBundling WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribFileExportReinforcementPlacement
        #region CAttribFileExportReinforcementPlacement GetAttribFileExportReinforcementPlacement(Guid objectID)
        /// <summary>
        /// Returns the reinforcement-placement export row of the object, or null.
        /// </summary>
        public CAttribFileExportReinforcementPlacement GetAttribFileExportReinforcementPlacement(Guid objectID)
        {
            CAttribFileExportReinforcementPlacementSet attribSet = new CAttribFileExportReinforcementPlacementSet(this, "SELECT * FROM tabAttribFileExportReinforcementPlacement WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribFileExportSorting
        #region CAttribFileExportSorting GetAttribFileExportSorting(Guid objectID)
        /// <summary>
        /// Returns the sorting export row of the object, or null.
        /// </summary>
        public CAttribFileExportSorting GetAttribFileExportSorting(Guid objectID)
        {
            CAttribFileExportSortingSet attribSet = new CAttribFileExportSortingSet(this, "SELECT * FROM tabAttribFileExportSorting WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribFileExportSortingAdditionalParameters
        #region CAttribFileExportSortingAdditionalParameters GetAttribFileExportSortingAdditionalParameters(Guid objectID)
        /// <summary>
        /// Returns the sorting export's additional-parameters row of the object, or null.
        /// </summary>
        public CAttribFileExportSortingAdditionalParameters GetAttribFileExportSortingAdditionalParameters(Guid objectID)
        {
            CAttribFileExportSortingAdditionalParametersSet attribSet = new CAttribFileExportSortingAdditionalParametersSet(this, "SELECT * FROM tabAttribFileExportSortingAdditionalParameters WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribCommunicationApp
        #region CAttribCommunicationApp GetAttribCommunicationApp(Guid objectID)
        /// <summary>
        /// Returns the communication application row of the object, or null.
        /// </summary>
        public CAttribCommunicationApp GetAttribCommunicationApp(Guid objectID)
        {
            CAttribCommunicationAppSet attribSet = new CAttribCommunicationAppSet(this, "SELECT * FROM tabAttribCommunicationApp WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribMandant
        #region CAttribMandant GetAttribMandant(Guid objectID)
        /// <summary>
        /// Returns the Mandant row of the object, or null.
        /// </summary>
        public CAttribMandant GetAttribMandant(Guid objectID)
        {
            CAttribMandantSet attribSet = new CAttribMandantSet(this, "SELECT * FROM tabAttribMandant WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribElementCondition
        #region CAttribElementCondition GetAttribElementCondition(Guid objectID,Guid conditionID)
        /// <summary>
        /// Matches on both the object and the condition id, so each condition of an element is read
        /// separately. Returns the first match or null.
        /// </summary>
        public CAttribElementCondition GetAttribElementCondition(Guid objectID, Guid conditionID)
        {
            CAttribElementConditionSet attribSet = new CAttribElementConditionSet(this, "SELECT * FROM tabAttribElementCondition WHERE (ObjectID='" + objectID.ToString() + "') AND (ConditionID='" + conditionID.ToString() + "')");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribMaterialElement
        #region CAttribMaterialElement GetAttribMaterialElement(Guid objectID)
        /// <summary>
        /// Reads tabAttribMaterialElement by ObjectID. This differs from GetElementMaterialElement,
        /// which reads a view by ParentObjectID.
        /// </summary>
        public CAttribMaterialElement GetAttribMaterialElement(Guid objectID)
        {
            CAttribMaterialElementSet attribSet = new CAttribMaterialElementSet(this, "SELECT * FROM tabAttribMaterialElement WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribXMLAttrib
        #region CAttribXMLAttrib GetAttribXMLAttrib(Guid objectID)
        /// <summary>
        /// Returns the XML attribute row of the object, or null.
        /// </summary>
        public CAttribXMLAttrib GetAttribXMLAttrib(Guid objectID)
        {
            CAttribXMLAttribSet attribSet = new CAttribXMLAttribSet(this, "SELECT * FROM tabAttribXMLAttrib WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribCommConnection
        #region CAttribCommConnection GetAttribCommConnection(Guid objectID)
        /// <summary>
        /// Returns the communication connection row of the object, or null.
        /// </summary>
        public CAttribCommConnection GetAttribCommConnection(Guid objectID)
        {
            CAttribCommConnectionSet attribSet = new CAttribCommConnectionSet(this, "SELECT * FROM tabAttribCommConnection WHERE ObjectID='" + objectID.ToString() + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribAttrib
        #region CAttribAttrib GetAttribAttrib(string name)
        /// <summary>
        /// Uses LIKE, so only quotes are escaped, and % or _ in the name act as wildcards. For
        /// example, "A_1" also matches "AB1". A name without wildcards matches like an equality
        /// test. The first match is returned.
        /// </summary>
        public CAttribAttrib GetAttribAttrib(string name)
        {
            CAttribAttribSet attribSet = new CAttribAttribSet(this, "SELECT * FROM tabAttribAttrib WHERE Name LIKE '" + QuoteSqlLiteral(name) + "'");
            attribSet.Populate();
            if (attribSet.Count == 0) return null;
            return attribSet[0];
        }
        #endregion
        #endregion
        #region AttribPlanningUnit
        #region CAttribPlanningUnit GetAttribPlanningUnit(Guid objectID)
        /// <summary>
        /// Delegates to GetAttribPlanningUnitSet and returns its first row when the set is not
        /// empty, otherwise null.
        /// </summary>
        public CAttribPlanningUnit GetAttribPlanningUnit(Guid objectID)
        {
            CAttribPlanningUnitSet attribPlanningUnitSet = GetAttribPlanningUnitSet(objectID);
            if (attribPlanningUnitSet.Count != 0)
                return attribPlanningUnitSet[0];
            return null;
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal: "a'b"
        /// becomes "a''b". A null value comes back as null, which string concatenation then renders
        /// as an empty string. LIKE wildcards are left unchanged.
        /// </summary>
        private static string QuoteSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
