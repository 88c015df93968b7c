using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore;
using NDB = Dormebex.Talrinix.Logistics.DbCore.DataSets;



namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource,
                                                                        IAttribGeneralDataSource,
                                                                        IAttribPhaseDataSource,
                                                                        IAttribPhaseElementDataSource
    {
        /// <summary>
        /// Drop-In-Methode
        /// </summary>
        /// <param name="phaseID">In diese Phase sollen die PhaseElements eingesetzt werden</param>
        /// <param name="phaseElementID">An dieser Stelle in der Liste der PEs einsetzen:
        ///                         Empty -> am Ende der Phase
        ///                         vorhandene PhaseElementID -> davor or dahinter einsetzen</param>
        /// <param name="beforePhaseElement">true - vor PE einsetzen (Prog. runtersetzen), false - hinter PE einsetzen (Prog hochsetzen)</param>
        public int DropIn(Guid phaseID, Guid phaseElementID, bool beforePhaseElement, IDropInDataExchange data)
        {   // position of first 'Drop-In'-PE 
            if (phaseID == Guid.Empty)
                throw new ArgumentNullException("PhaseID is missing!");

            int progress = -1;
            if (phaseElementID == Guid.Empty)
            {    // Phase ends
                progress = GetMaxProgressOf(phaseID) + 1;
            }
            else
            {
                progress = GetInt32_PhaseElement(phaseElementID, "Progress");
                if (!beforePhaseElement)
                    progress++;
            }

            #region Handling PhaseElements
            var peIDs = data.PhaseElements;
            if (peIDs != null && peIDs.Count > 0)
            {   // Check for readonly loading areas
                // PEs were moved to another than the creating phase
                // find the phases of the pes - distinct list
                List<Guid> phaseIDs = (from ID in peIDs
                                       join relation in DataSet.Tables["tabRelation"].AsEnumerable()
                                            on ID equals relation.Field<Guid>("ObjectID")
                                       where relation.Field<string>("RelationName") == "PhaseElement-Phase"
                                       select relation.Field<Guid>("RelationObjectID")).Distinct().ToList();

                foreach (var sourcePhaseID in phaseIDs)
                {
                    if (!lockedPhases.Contains(sourcePhaseID))
                        data.AddReadOnlyPhase(sourcePhaseID);
                }
            }
            #endregion


            #region Handling Elements
            var elementIDs = data.Elements;
            if (elementIDs != null && elementIDs.Count > 0)
            {   // Can the Elements be moved? 
                // find the phases of the relations of the elements - distinct list
                var guids = (from ID in elementIDs
                             join relation in DataSet.Tables["tabRelation"].AsEnumerable()
                                 on ID equals relation.Field<Guid>("RelationObjectID")
                             join relationP in DataSet.Tables["tabRelation"].AsEnumerable()
                                 on relation.Field<Guid>("ObjectID") equals relationP.Field<Guid>("ObjectID")
                             join phase in DataSet.Tables["tabAttribPhase"].AsEnumerable()
                                 on relationP.Field<Guid>("RelationObjectID") equals phase.Field<Guid>("ObjectID")
                             where relation.Field<string>("RelationName") == "PhaseElement-Element" &&
                                   phase.Field<Guid>("PhaseTypeID") == data.PhaseTypeID
                             select relationP.Field<Guid>("RelationObjectID")
                             ).Distinct().ToList();

                foreach (var sourcePhaseID in guids)
                {
                    if (!lockedPhases.Contains(sourcePhaseID))
                        data.AddReadOnlyPhase(sourcePhaseID);
                }
            }

            if ((data.ReadOnlyPhases != null) && (data.ReadOnlyPhases.Count > 0))
                return -1;
            #endregion

            #region Handling Phase Progression

            // add the phases we change
            data.AddAlteredPhase(phaseID);

            // we need the ids of the inserted elements later (in case of updated we have don't get the ID of the added ones)
            // list with correct size to avoid multiple memory allocation / relocation
            List<Guid> peIDsInserted = new List<Guid>(data.Count);

            // Handling of PhaseElements /////////////////////////////////////////////////
            // Drop-In of PhaseElements in this phase
            // -1) Drop & Drop can occur between two PEs of this Phase or between PEs of another Phase
            int indexIndicator = progress;

            #region Handling PhaseElements
            peIDs = data.PhaseElements;
            if (peIDs != null)
            {   // for each DropIn-element
                foreach (Guid peID in peIDs)
                {   // search the PhaseElement within the table
                    var result = from relation in DataSet.Tables["tabRelation"].AsEnumerable()
                                 join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable() on
                                     relation.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                                 where relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                                     relation.Field<Guid>("ObjectID") == peID
                                 select new { relation, phaseElement };

                    if (result.Count() != 1)
                        throw new InvalidOperationException("PhaseElement missing in dataset!");

                    var pe = result.AsEnumerable().First();

                    DataRow relationX = pe.relation;
                    DataRow peX = pe.phaseElement;

                    // check parent-phase
                    if (relationX.Field<Guid>("RelationObjectID") != phaseID)
                    {   // PE wasn't placed here before, so remember the phase. we change in a later operation
                        data.AddAlteredPhase(relationX.Field<Guid>("RelationObjectID"));
                        relationX["RelationObjectID"] = phaseID;
                    }

                    // update progress
                    if (peX.Field<int>("Progress") != indexIndicator)
                        peX["Progress"] = indexIndicator;

                    indexIndicator++;   // next position
                    peIDsInserted.Add(peX.Field<Guid>("ObjectID"));
                }
            }
            #endregion



            // Drop-In of Elements adds/moves/updates/changes PhaseElements
            // -2) Drop & Drop can occur between two PEs of this Phase or between PEs of another Phase
            #region Handling Elements
            elementIDs = data.Elements;
            if (elementIDs != null)
            {   // for each DropIn-element
                foreach (Guid elementID in elementIDs)
                {   // search the PhaseElement within the table
                    var result = from relationE in DataSet.Tables["tabRelation"].AsEnumerable()
                                 join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
                                                                                      on relationE.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                                 join relationP in DataSet.Tables["tabRelation"].AsEnumerable()
                                                                                      on relationE.Field<Guid>("ObjectID") equals relationP.Field<Guid>("ObjectID")
                                 join phase in DataSet.Tables["tabAttribPhase"].AsEnumerable()
                                                                                      on relationP.Field<Guid>("RelationObjectID") equals phase.Field<Guid>("ObjectID")
                                 where relationE.Field<string>("RelationName") == "PhaseElement-Element" &&
                                       relationE.Field<Guid>("RelationObjectID") == elementID &&
                                       phase.Field<Guid>("PhaseTypeID") == data.PhaseTypeID
                                 select new { relationE, phaseElement, relationP, phase };

                    // nur Teile der Phase hinzufügen
                    if (result.Count() > 1)
                        throw new InvalidOperationException("More phaseElement in dataset!");

                    if (result.Count() == 1)
                    {
                        var pe = result.AsEnumerable().First();

                        DataRow relationX = pe.relationP;
                        DataRow peX = pe.phaseElement;

                        // check parent-phase
                        if (relationX.Field<Guid>("RelationObjectID") != phaseID)
                        {   // PE wasn't placed here before, so remember the phase. we change in a later operation
                            data.AddAlteredPhase(relationX.Field<Guid>("RelationObjectID"));
                            relationX["RelationObjectID"] = phaseID;
                        }

                        // update progress
                        if (peX.Field<int>("Progress") != indexIndicator)
                            peX["Progress"] = indexIndicator;

                        indexIndicator++;   // next position
                        peIDsInserted.Add(peX.Field<Guid>("ObjectID"));
                    }
                    else
                    {   // new PE
                        Guid newPEID = AddNewPhaseElement(phaseID, elementID, indexIndicator, data);
                        indexIndicator++;   // next position

                        peIDsInserted.Add(newPEID);
                    }
                }
            }
            #endregion

            #endregion
            #region Handling Drop In
            // Handling Drop-In position
            // -3) if we drop in a PhaseElement, the new PE has to be set before or behind this PhaseElement,
            if (phaseElementID != Guid.Empty)
            {
                var result = from relation in DataSet.Tables["tabRelation"].AsEnumerable()
                             join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable() on
                                  relation.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                             where relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                                   relation.Field<Guid>("RelationObjectID") == phaseID
                             orderby phaseElement.Field<int>("Progress")
                             select phaseElement;

                int startIndicator = progress;
                foreach (DataRow pee in result)
                {   // exclude the elements we already set
                    if (!peIDsInserted.Contains(pee.Field<Guid>("ObjectID")))
                    {
                        int oldValue = pee.Field<int>("Progress");
                        if (oldValue >= startIndicator)
                        {   // first, the newly created (drop-In) elements get their position, the old ones will shifted, when space matches
                            if (oldValue >= indexIndicator)
                                break;

                            pee["Progress"] = indexIndicator++;
                            startIndicator++;   // set to the next indicator
                        }
                    }
                }
            }
            #endregion
            #region Update
            // 'push' phaseElements to the database
            int rowsUpdated = UpdateAll();

            if (rowsUpdated > 0)
            {
                ClearItemListData();

                RaiseElementProgressChangedEvent();
            }

            return rowsUpdated;
            #endregion
        }

        // search the phaseMAx
        private int GetMaxProgressOf(Guid phaseID)
        {
            var result = (from relation in DataSet.Tables["tabRelation"].AsEnumerable()
                          join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable() on
                              relation.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                          where relation.Field<string>("RelationName") == "PhaseElement-Phase" &&
                                relation.Field<Guid>("RelationObjectID") == phaseID
                          select new { Progress = phaseElement.Field<int>("Progress") });

            if (result.Count() <= 0)
                return 0;

            return result.Max(w => w.Progress);
        }

        /// <summary>
        /// Deletes the specified PhaseElements
        /// </summary>
        /// <returns>Number of Rows deleted</returns>
        public int DeletePhaseElements(List<Guid> phaseElementIDs)
        {
            #region Logging
            LogChange(phaseElementIDs);
            #endregion

            #region remove the PhaseElements bases on their ID
            RemovePhaseElements(phaseElementIDs);

            // now save the changes 
            int rowsUpdated = DeleteAll();

            if (rowsUpdated > 0)
            {
                ClearItemListData();

                RaiseElementProgressChangedEvent();
            }
            #endregion

            return rowsUpdated;
        }

        /// <summary> Deletes the phases specified. The phases, phaseelements, ... to delete are determined by recursively calling CollectObjects. </summary>
        /// <param name="phaseIDS"> List with Phase-ID's </param>
        /// <returns> Number of rows deleted </returns>
        public int DeletePhases(List<Guid> phaseIDS)
        {
            List<Guid> phaseElementIDs = new List<Guid>();   // wird gefüllt bei der Suche nach Objekten
            List<Guid> phaseIDs = new List<Guid>();

            // all gets done recursively, so its okay
            foreach (Guid phaseID in phaseIDS)
            {
                CollectObjects(phaseID, phaseIDs, phaseElementIDs);
            }

            #region Logging
            LogChange(phaseElementIDs);
            #endregion

            #region remove the PhaseElements bases on their ID and the corresponding attribs/rels
            RemoveAll(phaseIDs, phaseElementIDs);

            int rowsDeleted = DeleteAll();
            if (rowsDeleted > 0)
            {
                foreach (Guid phaseID in phaseIDs)
                {
                    if (lockedPhases.Contains(phaseID))
                        lockedPhases.Remove(phaseID);
                    if (lockedObjects.Contains(phaseID))
                        lockedObjects.Remove(phaseID);
                }

                ClearItemListData();

                RaiseElementProgressChangedEvent();
            }
            #endregion

            return rowsDeleted;
        }

        private void LogChange(List<Guid> phaseElementIDs)
        {
            if (LogChangedElements)
            {
                // Join relation with phaseElementIDs
                var changedElementRelations = from objectID in phaseElementIDs.Cast<Guid>()
                                              join relation in DataSet.Tables["tabRelation"].AsEnumerable()
                                                on objectID equals relation.Field<Guid>("ObjectID")
                                              where relation.Field<string>("RelationName") == "PhaseElement-Element"
                                              select relation.Field<Guid>("RelationObjectID");

                // alloc an array with the exact size
                changedElements = new List<Guid>(changedElementRelations.Count());
                foreach (Guid id in changedElementRelations)
                    changedElements.Add(id);
            }
        }
    }
}
