/*
 * Navigates phase, phase element and element links stored in the data set's tabRelation table, and
 * rewrites the Progress order of a phase's elements. A "PhaseElement-Phase" row links a phase
 * element (ObjectID) to its phase (RelationObjectID), and a "PhaseElement-Element" row links it to
 * its element. Lookups either return one parent ID or fill a caller-supplied list, which is
 * cleared first. The LINQ queries are deferred, so they run only when the list is filled.
 * ReorderPhase edits Progress in tabAttribPhaseElement and then saves through UpdatePhaseElement.
 * Tables are read by name, so the data set must already hold them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource,
                                    IAttribPhaseDataSource, IAttribPhaseElementDataSource
    {
        /// <summary>True while the data set holds no tables (not filled yet).</summary>
        private bool IsDataSetNull
        {
            get { return DataSet == null || DataSet.Tables.Count == 0; }
        }

        //assuming there is no 2 and more parents
        public Guid GetPhaseElementPhaseID(Guid phaseElementID)
        {
            // The query is deferred and runs twice, once for Count and again for First. Each
            // match's RelationObjectID is the phase the given phase element belongs to.
            var parentIDs =
                DataSet.Tables["tabRelation"].AsEnumerable().
                    Where(
                        relation =>
                        relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                        relation.Field<Guid>("ObjectID") == phaseElementID).
                    Select(relation => new {ParentID = relation.Field<Guid>("RelationObjectID")})
                    ;
            // No matching row means the phase element has no phase and yields Guid.Empty. Two or
            // more rows throw instead of picking one.
            switch (parentIDs.Count())
            {
                case 0:
                    return Guid.Empty;
                case 1:
                    return parentIDs.First().ParentID;
                default:
                    throw new System.InvalidOperationException("More parents!");
            }
        }

        //assuming there is no 2 and more parents
        public Guid GetPhaseElementElementID(Guid phaseElementID)
        {
            // Same lookup through "PhaseElement-Element" rows, so the ID returned is the element.
            // It follows the same empty and duplicate rules.
            var parentIDs =
                DataSet.Tables["tabRelation"].AsEnumerable().
                    Where(
                        relation =>
                        relation.Field<string>("RelationName") == "PhaseElement-Element" &&
                        relation.Field<Guid>("ObjectID") == phaseElementID).
                    Select(relation => new {ParentID = relation.Field<Guid>("RelationObjectID")})
                    ;
            switch (parentIDs.Count())
            {
                case 0:
                    return Guid.Empty;
                case 1:
                    return parentIDs.First().ParentID;
                default:
                    throw new System.InvalidOperationException("More parents!");
            }
        }


        /// <summary>
        /// Попълва elementIDs с ID-тата на елементите, свързани с фазите от подадения тип.
        /// </summary>
        /// <param name="phaseTypeID"></param>
        /// <param name="elementIDs"></param>
        public void GetElementIDs(Guid phaseTypeID, List<Guid> elementIDs)
        {
            // A null list is left alone without an exception. Otherwise its previous contents are
            // replaced.
            if (elementIDs == null) return;

            // Walks phase type to phase to phase element to element. tabAttribPhase rows of the
            // type give phase IDs. "PhaseElement-Phase" rows pointing at those phases give phase
            // element IDs. "PhaseElement-Element" rows with the same ObjectID give element IDs.
            // There is no Distinct, so an element reached through two phase elements is added
            // twice.
            IEnumerable<Guid> elementIDsEnumerable = DataSet.Tables["tabAttribPhase"].AsEnumerable().
                Join(DataSet.Tables["tabRelation"].AsEnumerable(), 
                     tabAttribPhase => tabAttribPhase.Field<Guid>("ObjectID"), 
                     relation => relation.Field<Guid>("RelationObjectID"), 
                     (tabAttribPhase, relation) => new
                                                       {
                                                           tabAttribPhase, relation
                                                       }).
                                       Join(DataSet.Tables["tabRelation"].AsEnumerable(), 
                                            a => a.relation.Field<Guid>("ObjectID"), 
                                            relation2 => relation2.Field<Guid>("ObjectID"),
                                            (a, relation2) => new
                                                                  {
                                                                      phaseRelation = a, relation2
                                                                  }).
                                       Where(
                                        a =>
                                        a.phaseRelation.tabAttribPhase.Field<Guid>("PhaseTypeID") == phaseTypeID &&
                                        a.phaseRelation.relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                                        a.relation2.Field<string>("RelationName") == "PhaseElement-Element").
                                       Select(a => a.relation2.Field<Guid>("RelationObjectID"));
            // The query reads only tables and is enumerated only in the loop below, so clearing
            // the output first does not affect it.
            elementIDs.Clear();
            foreach (var elementID in elementIDsEnumerable)
            {
                elementIDs.Add(elementID);
            }
        }

        public void GetPhaseElementsElementIDs2(List<Guid> phaseElementIDs, List<Guid> elementIDs)
        {
            if (phaseElementIDs == null || elementIDs == null) return;
            // Each input ID is joined to relation rows that have it as ObjectID, and only element
            // links are kept. Output follows input order, and a repeated input ID adds its element
            // again.
            IEnumerable<Guid> elementIDsEnumerable = phaseElementIDs.Cast<Guid>().Join(
                DataSet.Tables["tabRelation"].AsEnumerable(),
                objectID => objectID,
                relation => relation.Field<Guid>("ObjectID"),
                (objectID, relation) => new
                {
                    objectID, relation
                }).
            Where(a => a.relation.Field<string>("RelationName") == "PhaseElement-Element").
            Select(a => a.relation.Field<Guid>("RelationObjectID"));

            elementIDs.Clear();
            foreach (var elementID in elementIDsEnumerable)
            {
                elementIDs.Add(elementID);
            }
        }

        /// <summary>
        /// Unlike GetPhaseElementsElementIDs2, a null argument throws instead of returning.
        /// </summary>
        public void GetPhaseElementsElementIDs(List<Guid> phaseElementIDs, List<Guid> elementIDs)
        {
            // Only "PhaseElement-Element" relations count, so the phase of each phase element is
            // not returned with its element.
            IEnumerable<Guid> elementIDsEnumerable = phaseElementIDs.Cast<Guid>().Join(
                DataSet.Tables["tabRelation"].AsEnumerable().Where(relation => relation.Field<string>("RelationName") == "PhaseElement-Element"),
                objectID => objectID,
                relation => relation.Field<Guid>("ObjectID"),
                (objectID, relation) => relation.Field<Guid>("RelationObjectID"));

            // The query reads phaseElementIDs only during the foreach, after this Clear. Passing
            // the same list as both arguments therefore produces an empty result.
            elementIDs.Clear();
            foreach (var elementID in elementIDsEnumerable)
            {
                elementIDs.Add(elementID);
            }
        }

        public void GetElementsPhaseElementIDs(List<Guid> elementIDs, List<Guid> phaseElementIDs)
        {
            // IDs are matched against RelationObjectID of every relation row without checking
            // RelationName. Any relation pointing at one of these IDs contributes its ObjectID.
            IEnumerable<Guid> phaseElementIDsEnumerable = elementIDs.Cast<Guid>().Join(
                DataSet.Tables["tabRelation"].AsEnumerable(),
                objectID => objectID,
                relation => relation.Field<Guid>("RelationObjectID"),
                (objectID, relation) => relation.Field<Guid>("ObjectID"));

            phaseElementIDs.Clear();
            foreach (var phaseElementID in phaseElementIDsEnumerable)
            {
                phaseElementIDs.Add(phaseElementID);
            }
        }

        public void GetPhaseElementIDs(List<Guid> phaseIDs, List<Guid> elementIDs)
        {
            // Returning here skips the Clear below, so for a null or empty phase list, elementIDs
            // keeps whatever it already held.
            if (phaseIDs == null || phaseIDs.Count == 0) return;
            // Two hops, despite the method name, so element IDs are collected. Phase P matches a
            // "PhaseElement-Phase" row (PE, P), and PE matches a "PhaseElement-Element" row (PE,
            // E), so E is added once per such pair.
            IEnumerable<Guid> elementIDsEnumerableed = phaseIDs.Cast<Guid>().Join(
                DataSet.Tables["tabRelation"].AsEnumerable(),
                phaseID => phaseID,
                relation => relation.Field<Guid>("RelationObjectID"),
                (phaseID, relation) => new
                {
                    phaseID, relation
                }).Join(
                DataSet.Tables["tabRelation"].AsEnumerable(),
                            a => a.relation.Field<Guid>("ObjectID"),
                            relation2 => relation2.Field<Guid>("ObjectID"),
                            (a, relation2) => new
                                                  {
                                                      phaseRelation = a, relation2
                                                  }).
                Where(a => a.phaseRelation.relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                           a.relation2.Field<string>("RelationName") == "PhaseElement-Element" &&
                           a.phaseRelation.relation.Field<Guid>("RelationObjectID") == a.phaseRelation.phaseID).
                Select(a => a.relation2.Field<Guid>("RelationObjectID"));

            elementIDs.Clear();
            foreach (var elementID in elementIDsEnumerableed)
            {
                elementIDs.Add(elementID);
            }
        }

        public int ReorderPhase(Guid phaseID, Guid phaseElementID, int newProgress)
        {
            // Selects the phase element rows attached to phaseID, ordered by ascending Progress.
            // OrderBy sorts when enumeration starts, so values written inside a loop do not
            // reshuffle that pass. The second loop enumerates again and sorts afresh.
            IEnumerable<DataRow> phaseElementsDataRows =
                DataSet.Tables["tabRelation"].AsEnumerable().
                Join(DataSet.Tables["tabAttribPhaseElement"].AsEnumerable(),
                     relation => relation.Field<Guid>("ObjectID"),
                     phaseElement => phaseElement.Field<Guid>("ObjectID"),
                     (relation, phaseElement) => new
                                                     {
                                                         relation, phaseElement
                                                     }).
                Where(a =>
                a.relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                a.relation.Field<Guid>("RelationObjectID") == phaseID).
                OrderBy(a => a.phaseElement.Field<int>("Progress")).
                Select(a => a.phaseElement);

            Debug.Assert(!IsDataSetNull);
            // progress is the slot being claimed. Once shifting starts, it is the next value to
            // give a displaced row.
            int progress = newProgress;
            bool phaseElementFound = false;
            bool hasReodered = false;

            foreach (var er in phaseElementsDataRows)
            {
                if (er.Field<Guid>("ObjectID") == phaseElementID)
                {
                    if (er.Field<int>("Progress") != newProgress)
                    {
                        er["Progress"] = newProgress;
                    }
                    phaseElementFound = true;
                }
                else
                {
                    // The first other row at or past newProgress starts the shift. Example: A1,
                    // B2, C3, D5 with C moved to 2. B gets 3, then C is set to 2, and D stops the
                    // loop because 5 > 4, giving A1, C2, B3, D5.
                    if (!hasReodered && er.Field<int>("Progress") >= progress)
                    {
                        hasReodered = true;
                        progress++;
                    }
                    if (hasReodered)
                    {
                        // A row above the slot means a gap absorbs the shift, so this row and all
                        // later ones keep their values.
                        if (er.Field<int>("Progress") > progress) break;
                        er["Progress"] = progress++;
                    }
                }
            }

            // The first loop can break before reaching the target. Example: A1, B2, D5, E7 with E
            // moved to 2. B becomes 3, and D breaks the loop because 5 > 4. E is then set here to
            // 2.
            if (!phaseElementFound)
            {
                foreach (var er in phaseElementsDataRows)
                {
                    if (er.Field<Guid>("ObjectID") == phaseElementID)
                    {
                        if (er.Field<int>("Progress") == newProgress) break;
                        else
                        {
                            er["Progress"] = newProgress;
                            break;
                        }
                    }
                }
            }

            // The save runs even if no row changed. ClearItemListData and
            // RaiseElementProgressChangedEvent are called only when it reports affected rows, and
            // that count is returned.
            int rowsAffected = UpdatePhaseElement();
            if (rowsAffected > 0)
            {
                ClearItemListData();
                RaiseElementProgressChangedEvent();
            }
            return rowsAffected;
        }
    }
}
