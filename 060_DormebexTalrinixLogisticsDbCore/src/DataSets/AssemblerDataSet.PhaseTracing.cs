/*
 * Lists the phases and phase elements held in the assembler data set by joining the relation table
 * with the attribute tables, then hands each match to a caller-supplied collector or copier. Phase
 * tracing starts from relation rows whose ObjectID is the parent, keeps targets that have a phase
 * of the requested type, and sorts them by production date. Phase element tracing goes the other
 * way: it starts from PhaseElement-Phase relations that point at the phase, then follows
 * PhaseElement-Element relations to the element description. The public Trace methods return how
 * many items they passed to the collector.
 */
using System;
using System.Linq;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    /// <summary>
    /// <c>AssemblerDataSet</c> represents a specific typed data set
    /// designed for storage of logistics plan assembler data.
    /// </summary>
    public partial class AssemblerDataSet : CDbSet, IAttributesDataSource
        , IAttribObjectDataSource, IAttribGeneralDataSource
        , IAttribPhaseDataSource, IAttribPhaseElementDataSource
    {
        /// <summary>
        /// Matches every relation whose ObjectID is the project, whatever its RelationName, as long
        /// as the target has both a general and a phase attribute row of the given phase type.
        /// </summary>
        public int TraceProjectPhases(Guid projectID, Guid phaseTypeID
            , IPhaseCollector phaseCollector)
        {
            // The query is deferred and runs only when the foreach enumerates it. Because the
            // joins are inner joins, a related object with no general row or no phase row is
            // silently skipped.
            var phaseDefinitions =
                from relations in DataSet.Tables["tabRelation"].AsEnumerable()
                join generals in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
                    on relations.Field<Guid>("RelationObjectID") equals generals.Field<Guid>("ObjectID")
                join phases in DataSet.Tables["tabAttribPhase"].AsEnumerable()
                    on generals.Field<Guid>("ObjectID") equals phases.Field<Guid>("ObjectID")
                where relations.Field<Guid>("ObjectID") == projectID
                    && phases.Field<Guid>("PhaseTypeID") == phaseTypeID
                orderby phases.Field<DateTime>("ProductionDate")
                select new
                {
                    ObjectID = relations.Field<Guid>("RelationObjectID"),
                    Name = generals.Field<string>("Name"),
                    Date = phases.Field<DateTime>("ProductionDate"),
                    Nr = phases.Field<int>("Nr")
                };
            int phaseCount = 0;
            foreach (var phaseDefinition in phaseDefinitions)
            {
                // The parent is resolved per phase rather than taken from projectID, so the number
                // prefix reflects the phase's own position in the hierarchy.
                Guid parentID = GetPhaseParent(phaseDefinition.ObjectID);
                // No separator is placed between the parent path string and Nr. For example, Name
                // "Frame", a path string "P" and Nr 4 give "Frame P4".
                string phaseName = phaseDefinition.Name + " "
                    + GetPhasePathNumber(parentID) + phaseDefinition.Nr;
                phaseCollector.AddPhase(phaseDefinition.ObjectID, phaseName
                    , phaseDefinition.Date, IsPhaseLocked(phaseDefinition.ObjectID));
                // The count equals the number of AddPhase calls, so an empty query returns 0.
                phaseCount++;
            }
            return phaseCount;
        }
        /// <summary>
        /// Follows the same steps as TraceProjectPhases, but only through Phase-Phase relations. It
        /// therefore yields the direct sub-phases of phaseID that have the given type.
        /// </summary>
        public int TracePhasePhases(Guid phaseID, Guid phaseTypeID
            , IPhaseCollector phaseCollector)
        {
            var phaseDefinitions =
                from relations in DataSet.Tables["tabRelation"].AsEnumerable()
                join generals in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
                    on relations.Field<Guid>("RelationObjectID") equals generals.Field<Guid>("ObjectID")
                join phases in DataSet.Tables["tabAttribPhase"].AsEnumerable()
                    on generals.Field<Guid>("ObjectID") equals phases.Field<Guid>("ObjectID")
                where relations.Field<string>("RelationName") == "Phase-Phase"
                    && relations.Field<Guid>("ObjectID") == phaseID
                    && phases.Field<Guid>("PhaseTypeID") == phaseTypeID
                orderby phases.Field<DateTime>("ProductionDate")
                select new
                {
                    ObjectID = relations.Field<Guid>("RelationObjectID"),
                    Name = generals.Field<string>("Name"),
                    Date = phases.Field<DateTime>("ProductionDate"),
                    Nr = phases.Field<int>("Nr")
                };
            int phaseCount = 0;
            foreach (var phaseDefinition in phaseDefinitions)
            {
                Guid parentID = GetPhaseParent(phaseDefinition.ObjectID);
                string phaseName = phaseDefinition.Name + " "
                    + GetPhasePathNumber(parentID) + phaseDefinition.Nr;
                phaseCollector.AddPhase(phaseDefinition.ObjectID, phaseName
                    , phaseDefinition.Date, IsPhaseLocked(phaseDefinition.ObjectID));
                phaseCount++;
            }
            return phaseCount;
        }
        public int TracePhasePhaseElements(Guid phaseID
            , IPhaseElementCollector phaseElementCollector, bool filterElements)
        {
            // relations links each phase element to the phase, and relations2 links that same
            // phase element to its element. A phase element with several PhaseElement-Element
            // relations produces one result per relation. The group join with DefaultIfEmpty acts
            // as a left outer join, so a missing description still yields a row, with
            // ELEMENT_NOT_FOUND in both Name and IconID.
            var elementIDs =
                from relations in DataSet.Tables["tabRelation"].AsEnumerable()
                join phaseElements in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
                    on relations.Field<Guid>("ObjectID") equals phaseElements.Field<Guid>("ObjectID")
                join relations2 in DataSet.Tables["tabRelation"].AsEnumerable()
                    on relations.Field<Guid>("ObjectID") equals relations2.Field<Guid>("ObjectID")
                join elements in DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AsEnumerable()
                    on relations2.Field<Guid>("RelationObjectID") equals elements.Field<Guid>("ObjectID")
                        into groupJoin
                from item in groupJoin.DefaultIfEmpty()
                where relations.Field<string>("RelationName") == "PhaseElement-Phase"
                    && relations.Field<Guid>("RelationObjectID") == phaseID
                    && relations2.Field<string>("RelationName") == "PhaseElement-Element"
                orderby phaseElements.Field<int>("Progress")
                select new
                {
                    ObjectID = relations.Field<Guid>("ObjectID"),
                    Progress = phaseElements.Field<int>("Progress"),
                    ElementID = relations2.Field<Guid>("RelationObjectID"),
                    Name = (item != null) ? item.Field<string>("Name") : ELEMENT_NOT_FOUND,
                    IconID = (item != null) ? item.Field<string>("IconID") : ELEMENT_NOT_FOUND
                };
            // The join with ElementFilter keeps only items whose ElementID appears in it, and it
            // keeps the Progress order. An ID listed twice in ElementFilter makes the matching
            // item appear twice.
            if (filterElements == true)
            {
                elementIDs = elementIDs.Join(ElementFilter,
                    item => item.ElementID, id => id,
                    (item, id) => item);
            }
            int phaseElementCount = 0;
            foreach (var element in elementIDs)
            {
                // Both fields equal ELEMENT_NOT_FOUND when no description row was found. In that
                // case the collector gets the raw ElementID instead of a name and icon.
                if ((element.Name == ELEMENT_NOT_FOUND) && (element.IconID == ELEMENT_NOT_FOUND))
                {
                    phaseElementCollector.AddPhaseElement(element.ObjectID
                        , element.ElementID
                        , element.Progress);
                }
                else
                {
                    phaseElementCollector.AddPhaseElement(element.ObjectID
                        , element.Name
                        , element.IconID
                        , element.Progress);
                }
                phaseElementCount++;
            }
            return phaseElementCount;
        }

        /// <summary>
        /// Walks the same phase element relations as TracePhasePhaseElements, ordered by Progress.
        /// The general row is joined on the phase element's own ID, so phase elements without a
        /// general row are dropped. No element description lookup or filter is applied, and the
        /// copier receives the raw general and phase element rows.
        /// </summary>
        private void CopyPhaseElements(Guid phaseID, IPhaseElementCopier copier)
        {
            var phaseElementDefinitions =
                from relations in DataSet.Tables["tabRelation"].AsEnumerable()
                join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
                    on relations.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                join general in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
                    on relations.Field<Guid>("ObjectID") equals general.Field<Guid>("ObjectID")
                join relations2 in DataSet.Tables["tabRelation"].AsEnumerable()
                    on relations.Field<Guid>("ObjectID") equals relations2.Field<Guid>("ObjectID")
                where relations.Field<string>("RelationName") == "PhaseElement-Phase"
                    && relations.Field<Guid>("RelationObjectID") == phaseID
                    && relations2.Field<string>("RelationName") == "PhaseElement-Element"
                orderby phaseElement.Field<int>("Progress")
                select new
                {
                    ObjectID = relations.Field<Guid>("ObjectID"),
                    ElementID = relations2.Field<Guid>("RelationObjectID"),
                    phaseElement = phaseElement,
                    general = general
                };
            foreach (var element in phaseElementDefinitions)
            {
                copier.CopyPhaseElement(element.ObjectID
                    , element.ElementID, element.general, element.phaseElement);
            }
        }
        /// <summary>
        /// Short-circuits: the phase element check runs only when objectID has no Phase-Phase
        /// children.
        /// </summary>
        public bool IsPhaseParentElement(Guid objectID, bool filterElements)
        {
            return IsPhaseParentPhase(objectID)
                || IsPhaseParentPhaseElement(objectID, filterElements);
        }
        public bool IsPhaseParentPhase(Guid objectID)
        {
            // The filter is built as a DataTable.Select expression string. It is true when at
            // least one Phase-Phase relation has objectID as its ObjectID, which is the same side
            // that TracePhasePhases queries from, although this check ignores phase type.
            DataRow[] rows = DataSet.Tables["tabRelation"].Select("ObjectID='"
                + objectID + "' AND " + "RelationName='" + "Phase-Phase" + "'");
            return (rows.Length > 0);
        }
    }
}
