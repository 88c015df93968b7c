/*
 * Builds hover text and per-element phase summaries from the in-memory assembler tables, and
 * manages database object locks for a project and its phases. The tooltip and the object-list
 * cache follow the same join chain: element, relation row, phase-element row, a second relation
 * row with the same ObjectID, phase, then the phase's general attributes. The cache is built on
 * the first TryGetItemListData call and dropped by ClearItemListData. Locking runs from
 * DoLockingProjectObjects, which adds phases found by tracing the project, into DoLocking, which
 * compares the requested IDs with lockedObjects and applies the difference in one transaction. The
 * fields lockedObjects, lockedProjectObjects and lockedPhases keep that result, and IsPhaseLocked
 * and DoUnlockingProjectObjects read it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Description;
using System.Data;
using Dormebex.Talrinix.Logistics.Locking;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource, IAttribPhaseDataSource, IAttribPhaseElementDataSource
	{
        #region ObjectList data

        public bool GetToolTip(Guid elementID, Guid phaseTypeID, out string title, out string text)
        {
            // The title starts as the raw GUID text, which also serves as the quoted value in the
            // row filter below.
            title = elementID.ToString();
            text = "";
            var foundRows = DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Select("(ObjectID = '" + title + "')");
            // Only a single matching description row counts as found; no match or several matches
            // return false, and the out values keep the GUID title and empty text.
            if (foundRows.Length==1)
            {
                title = CDbTools.GetSafeStringEmpty(foundRows[0]["Name"]);
                title += ", ";
                title += Database.ElementTypeMediator.GetElementTypeName(CDbTools.GetSafeGuid(foundRows[0]["ElementTyp"]));
            }
            else
            {
                return false;
            }

            // The query is deferred, so each Count() and First() call below runs the whole join
            // again. Two relation rows sharing a phase-element ObjectID link that phase element to
            // both a phase and this element.
            var result = from phaseRelations in DataSet.Tables["tabRelation"].AsEnumerable()
                         join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable() on phaseRelations.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                         join elementRelation in DataSet.Tables["tabRelation"].AsEnumerable() on phaseRelations.Field<Guid>("ObjectID") equals elementRelation.Field<Guid>("ObjectID")
                         join phase in DataSet.Tables["tabAttribPhase"].AsEnumerable() on phaseRelations.Field<Guid>("RelationObjectID") equals phase.Field<Guid>("ObjectID")
                         join general in DataSet.Tables["tabAttribGeneral"].AsEnumerable() on phase.Field<Guid>("ObjectID") equals general.Field<Guid>("ObjectID")
                         where elementID == elementRelation.Field<Guid>("RelationObjectID") && phase.Field<Guid>("PhaseTypeID") == phaseTypeID
                         select new { Phase=general.Field<string>("Name"), Progress=phaseElement.Field<int>("Progress")};

            // If the phase type is unknown to the mediator, the generic phase column label is used
            // as the heading instead.
            if (Database.PhaseTypeMediator.GetAttribPhaseType(phaseTypeID) != null)
            {
                text = Database.PhaseTypeMediator.GetPhaseTypeName(phaseTypeID);
            }
            else
            {
                text = ResourceManagerAssembler.GetText("TreeColumnPhase");
            }
            text += ":    ";

            // The phase name is appended only when exactly one phase of this type is linked to the
            // element; with none or several, the heading is left without a value.
            if (result.Count() == 1)
            {
                text += result.First().Phase;
            }
            
            text += "\n";

            text += ResourceManagerAssembler.GetText("TreeColumnSequence");
            text += ":    ";
            if (result.Count() == 1)
            {
                text += result.First().Progress;
            }

            return true;
        }

        /// <summary>
        /// Returns false with a null value when the element has no phase rows in the cache, or when
        /// the element's data holds nothing for that column.
        /// </summary>
        public bool TryGetItemListData(Guid elementID, string columnName, out object value)
        {
            if (objectListData == null)
            {
                // The cache is built only when the field is null, so it goes stale after table
                // changes until ClearItemListData resets it.
                InitializeObjectListData();
            }
            ObjectListItemData elementData;
            if (objectListData != null && objectListData.TryGetValue(elementID, out elementData))
            {
                return elementData.TryGetValue(columnName, out value);
            }
            value = null;
            return false;
        }

        void ClearItemListData()
        {
            if (objectListData != null)
            {
                objectListData.Clear();
                objectListData = null;
            }
        }

        /// <summary>
        /// Fills objectListData with one ObjectListItemData per element that has at least one
        /// linked phase, setting one phase slot per phase type.
        /// </summary>
        void InitializeObjectListData()
        {
            // The field is assigned before the loop, so if an unknown phase type throws, a partly
            // filled non-null cache stays in place and is not rebuilt on the next lookup.
            objectListData = new Dictionary<Guid, ObjectListItemData>(
                DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Rows.Count);

            // Sorting by element ID keeps all rows of one element next to each other. The loop
            // depends on this: without it an element could start two runs, and the second
            // Dictionary.Add would throw on the duplicate key.
            var query = from element in DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AsEnumerable()
                        join phaseElementRelation in DataSet.Tables["tabRelation"].AsEnumerable() on element.Field<Guid>("ObjectID") equals phaseElementRelation.Field<Guid>("RelationObjectID")
                        join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable() on phaseElementRelation.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
                        join phaseRelation in DataSet.Tables["tabRelation"].AsEnumerable() on phaseElementRelation.Field<Guid>("ObjectID") equals phaseRelation.Field<Guid>("ObjectID")
                        join phase in DataSet.Tables["tabAttribPhase"].AsEnumerable() on phaseRelation.Field<Guid>("RelationObjectID") equals phase.Field<Guid>("ObjectID")
                        join general in DataSet.Tables["tabAttribGeneral"].AsEnumerable() on phase.Field<Guid>("ObjectID") equals general.Field<Guid>("ObjectID")

                        orderby element.Field<Guid>("ObjectID")
                        select new { 
                                ElementID = element.Field<Guid>("ObjectID"),
                                PhaseTypeID = phase.Field<Guid>("PhaseTypeID"),
                                Progress = phaseElement["Progress"],
                                Name = general["Name"],
                                PhaseDate = phase["ProductionDate"],
                                PhaseID = phase.Field<Guid>("ObjectID"),
                                PhaseNr = phase.Field<Int32>("Nr")
                        };

            ObjectListItemData current_container = null;
            Guid currentElementID = Guid.Empty;
            // The four phase-type GUIDs are resolved once, so the mediator is not asked again for
            // every joined row.
            var phaseTypes = new
            {
                AssemblyPhase = Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.AssemblyPhase),
                DeliveryPhase = Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.DeliveryPhase),
                ProductionPhase = Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.ProductionPhase),
                ContractRulePhase = Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.ContractRulePhase)
            };
            foreach (var value in query)
            {
                // A change of element ID closes the previous run. Its container is stored, and a
                // new one collects the following rows.
                if (value.ElementID != currentElementID)
                {
                    if (current_container != null)
                    {
                        objectListData.Add(currentElementID, current_container);
                    }
                    currentElementID = value.ElementID;
                    current_container = new ObjectListItemData();
                }
                Guid parent = GetPhaseParent(value.PhaseID);
                // For example, with the name "Frame", a path-number string P for the parent and Nr
                // 3, the text becomes "Frame P3".
                string PhaseInfo = value.Name + " " + GetPhasePathNumber(parent) + value.PhaseNr;

                if (value.PhaseTypeID == phaseTypes.AssemblyPhase)
                {
                    current_container.SetAssemblyPhase(PhaseInfo,
                                        value.PhaseDate, value.Progress);
                }
                else if (value.PhaseTypeID == phaseTypes.DeliveryPhase)
                {
                    current_container.SetDeliveryPhase(PhaseInfo,
                                        value.PhaseDate, value.Progress);
                }
                else if (value.PhaseTypeID == phaseTypes.ProductionPhase)
                {
                    current_container.SetProductionPhase(PhaseInfo,
                                        value.PhaseDate, value.Progress);
                }
                else if (value.PhaseTypeID == phaseTypes.ContractRulePhase)
                {
                    // Contract rule phases keep only the label and date; their progress value is
                    // not passed on.
                    current_container.SetContractRulePhase(PhaseInfo, 
                                        value.PhaseDate);
                }
                else throw new InvalidOperationException("new phase type?");
            }
            // Stores the container of the last element, because inside the loop a container is
            // only added when the next element begins.
            objectListData.Add(currentElementID, current_container);
        }

        #endregion ObjectList data

        #region Phase Locking

        /// <summary>
        /// Runs the locking again for the same project objects without releasing held locks if the
        /// check fails. On success, lockedPhases is replaced with the newly collected phases.
        /// </summary>
        public void ResetLocking(Guid phaseType)
        {
            if (lockedPhases.Count > 1)
            {
                lockedPhases.Clear();
            }
            DoLockingProjectObjects(lockedProjectObjects, phaseType, false);
        }

        public PPLockException DoLockingProjectObjects(List<Guid> lockingObjects, Guid phaseTypeID)
        {
            // Public callers always get the behaviour where a failed lock check also releases
            // every lock held so far.
            return DoLockingProjectObjects(lockingObjects, phaseTypeID, true);
        }

        PPLockException DoLockingProjectObjects(List<Guid> lockingObjects, Guid phaseTypeID, bool bUnlockAllOnFailure)
        {
            Guid projectID;
            string site;
            GetProject(out projectID, out site);

            var lockedPhaseCollector = new LockedPhaseCollector(this, phaseTypeID, lockingObjects);

            TraceProjectPhases(projectID, phaseTypeID, lockedPhaseCollector);

            // A copy is taken so that adding the phase IDs does not change the caller's list,
            // which is kept as lockedProjectObjects.
            var IDs = (lockingObjects != null) ? new List<Guid>(lockingObjects) : new List<Guid>();
            IDs.AddRange(lockedPhaseCollector.toLockPhases);

            // The fields are updated only when DoLocking returns null; after a failure the
            // previous lockedProjectObjects and lockedPhases stay as they were.
            var lockResult = DoLocking(IDs, bUnlockAllOnFailure);
            if (lockResult == null)
            {
                lockedProjectObjects = lockingObjects;
                lockedPhases = lockedPhaseCollector.toLockPhases;
            }

            return lockResult;
        }

        /// <summary>
        /// Returns true when the phase has no elements or when every one of its elements is in
        /// lockedElements. For example, with elements A and B and only A locked, the count is 1
        /// against 2, so the result is false.
        /// </summary>
        bool IsEnabledPhaseLock(Guid phaseID, List<Guid> lockedElements)
        {
            // A phase's elements are found through pairs of relation rows that share a
            // phase-element ObjectID: one pair member is named PhaseElement-Phase and points at
            // the phase, the other is named PhaseElement-Element and points at the element.
            var phaseElements = (from relationsPhase in DataSet.Tables["tabRelation"].AsEnumerable()
                                join relationsElement in DataSet.Tables["tabRelation"].AsEnumerable() 
                                           on relationsPhase.Field<Guid>("ObjectID") equals relationsElement.Field<Guid>("ObjectID")
                                where ((relationsPhase.Field<string>("RelationName") == "PhaseElement-Phase" 
                                     && relationsElement.Field<string>("RelationName") == "PhaseElement-Element"))
                                     && (relationsPhase.Field<Guid>("RelationObjectID") == phaseID)
                                select relationsElement.Field<Guid>("RelationObjectID")).ToList();

            if ((phaseElements == null) || (phaseElements.Count == 0))
            {
                return true;
            }
            var b = phaseElements.Cast<Guid>().Where(ID => lockedElements.Contains(ID)).Count();
            if (b == phaseElements.Count())
                return true;
            return false;
        }

        public void DoUnlockingProjectObjects(bool doClosed)
        {
            // When nothing is locked, none of the fields are reset, including lockedPhases.
            if ((lockedObjects != null) && (lockedObjects.Count > 0))
            {
                // An empty user and application ID releases the objects, the same way DoLocking
                // passes them when unlocking.
                CStoredProcedures.LockUnlockObjects(Database, lockedObjects,
                            System.Guid.Empty, System.Guid.Empty);
                lockedProjectObjects = null;
                lockedObjects = null;
                // After a close, lockedPhases is dropped entirely; otherwise the same list
                // instance is emptied and kept.
                if (doClosed)
                {
                    lockedPhases = null;
                }
                else
                {
                    lockedPhases.Clear();
                }
            }
        }

        /// <summary>
        /// Locks exactly lockingObjects by changing only the difference from lockedObjects. For
        /// example, if A and B are held and B and C are requested, A is unlocked and C is locked. A
        /// null request unlocks everything that is held.
        /// </summary>
        PPLockException DoLocking(List<Guid> lockingObjects, bool bUnlockAllOnFailure)
        {
            List<Guid> toUnlock = null;
            List<Guid> toLock = null;

            if (lockingObjects != null)
            {
                if (lockedObjects != null)
                {
                    toUnlock = lockedObjects.Cast<Guid>().Where(ID => !lockingObjects.Contains(ID)).ToList();
                    toLock = lockingObjects.Cast<Guid>().Where(ID => !lockedObjects.Contains(ID)).ToList();
                }
                // When nothing is held yet, every requested ID is locked.
                if (toLock == null) toLock = lockingObjects;
            }
            else if (lockedObjects != null)
            {
                toUnlock = lockedObjects;
            }

            // If there is nothing to lock or unlock, the method returns success without opening a
            // transaction.
            if (((toLock == null) || (toLock.Count == 0)) && ((toUnlock == null) || (toUnlock.Count == 0)))
            {
                return null;
            }

            Database.BeginTransaction();

            PPLockException lockResult = null;
            if (toLock != null)
            {
                // The lock check for the current user and application runs first, so a conflict
                // stops the change before any lock is touched.
                lockResult = CStoredProcedures.CheckObjectsPPLock
                    (Database, toLock, Session.CurrentUser.ObjectID, Session.CurrentAppID);
            }
            if (lockResult != null)
            {
                Database.Abort();
                // The rollback has already ended the transaction, so this full release of held
                // locks runs on its own, and lockedObjects is then cleared.
                if (bUnlockAllOnFailure && (lockedObjects != null))
                {
                    CStoredProcedures.LockUnlockObjects(Database, lockedObjects,
                            System.Guid.Empty, System.Guid.Empty);
                    lockedObjects = null;
                }
                return lockResult;
            }

            if (toUnlock != null)
            {
                // Unlocking runs before locking, inside the same transaction that Commit finishes.
                CStoredProcedures.LockUnlockObjects(Database, toUnlock,
                            System.Guid.Empty, System.Guid.Empty);
            }
            if (toLock != null)
            {
                CStoredProcedures.LockUnlockObjects(Database, toLock,
                            Session.CurrentUser.ObjectID, Session.CurrentAppID);
            }
            // The requested list itself becomes the held set. Callers that later change that list
            // also change lockedObjects.
            lockedObjects = lockingObjects;
            Database.Commit();
            return null;
        }

        /// <summary>
        /// Returns an ePPDSLocked value as an Int32. In read-only mode every phase is Disabled;
        /// with no locked phases every phase is Enabled; a phase in lockedPhases is Lock.
        /// </summary>
        public Int32 IsPhaseLocked(Guid phaseID)
        {
            if (ReadOnly)
            {
                return (Int32)ePPDSLocked.Disabled;
            }
            if ((lockedPhases == null) || (lockedPhases.Count==0))
            {
                return (Int32)ePPDSLocked.Enabled;
            }

            if (lockedPhases.Contains(phaseID))
            {
                return (Int32)ePPDSLocked.Lock;
            }

            if (IsPhaseParentPhase(phaseID))
            {
                // Phase-Phase relation rows with this phase as ObjectID name its child phases in
                // RelationObjectID.
                var phaseChildrenIDs =
                    from relations in DataSet.Tables["tabRelation"].AsEnumerable()
                    where relations.Field<string>("RelationName") == "Phase-Phase" && relations.Field<Guid>("ObjectID") == phaseID
                    select relations.Field<Guid>("RelationObjectID");

                bool bChildrenAreDisabled = false;
                bool bChildrenAreEnabled = false;

                // Children are checked recursively and combined. If all children are Lock the
                // parent is Lock; if all are Enabled, or there are no children, it is Enabled; a
                // mix, or any Mixed child, gives Mixed as soon as it is seen.
                foreach (Guid phaseChildID in phaseChildrenIDs)
                {
                    switch (IsPhaseLocked(phaseChildID))
                    {
                        case (Int32)ePPDSLocked.Enabled:
                            if (bChildrenAreDisabled)
                                return (Int32)ePPDSLocked.Mixed;
                            bChildrenAreEnabled = true;
                            break;
                        case (Int32)ePPDSLocked.Lock:
                            if (bChildrenAreEnabled)
                                return (Int32)ePPDSLocked.Mixed;
                            bChildrenAreDisabled = true;
                            break;
                        case (Int32)ePPDSLocked.Mixed:
                            return (Int32)ePPDSLocked.Mixed;
                        default:
                            // Any other child value, such as Disabled, is not valid here and
                            // raises an exception.
                            throw new InvalidEnumArgumentException();
                    }
                }
                if (bChildrenAreDisabled)
                {
                    return (Int32)ePPDSLocked.Lock;
                }
            }
            return (Int32)ePPDSLocked.Enabled;
        }
        #endregion Phase Locking
    }
}
