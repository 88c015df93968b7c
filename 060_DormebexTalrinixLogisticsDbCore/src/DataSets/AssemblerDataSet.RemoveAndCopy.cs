/*
 * Removes, counts and copies the phase trees of one phase type within the current project, working
 * on the in-memory tables tabObject, tabRelation, tabAttribGeneral, tabAttribPhase and
 * tabAttribPhaseElement. Phases that TraceProjectPhases puts into a TracePhaseCollector are
 * expanded by CollectObjects into every descendant phase and phase element. RemoveAll then marks
 * their rows deleted, and the public method commits them with DeleteAll. Copying instead rebuilds
 * each tree recursively under the target type and commits with UpdateAll. Relations store the
 * parent in ObjectID and the child in RelationObjectID, except PhaseElement-Phase, where the
 * element is ObjectID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public partial class AssemblerDataSet
		: CDbSet, IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource, IAttribPhaseDataSource, IAttribPhaseElementDataSource
	{
		/// <summary>
		/// Only runs when LogChangedElements is set. It then replaces changedElements with the IDs
		/// reached over PhaseElement-Element relations from the given rows.
		/// </summary>
		private void LogChange(DataTable changedPhaseElements)
		{
			if (LogChangedElements)
			{
				var elements = from phaseElement in changedPhaseElements.AsEnumerable()
							   join relation in DataSet.Tables["tabRelation"].AsEnumerable()
							   on phaseElement.Field<Guid>("ObjectID") equals relation.Field<Guid>("ObjectID")
							   where relation.Field<string>("RelationName") == "PhaseElement-Element"
							   select relation.Field<Guid>("RelationObjectID");
				// The query is deferred, so Count() runs the join once to size the list and the
				// foreach runs it a second time.
				changedElements = new List<Guid>(elements.Count());
				foreach (Guid elementID in elements)
				{
					changedElements.Add(elementID);
				}
			}
		}

		/// <summary>
		/// Deletes the object, general, phase-element and relation rows of the given phase
		/// elements. It does nothing for a null or empty list.
		/// </summary>
		private void RemovePhaseElements(List<Guid> phaseElementIDs)
		{
			if (phaseElementIDs == null || phaseElementIDs.Count == 0)
				return;

			// alle attrib_phase_element löschen, deren object-id mit einer der zu löschenden pe-ids übereinstimmt
			var phaseElements1 =
				from phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
				join objectID in phaseElementIDs
				on phaseElement.Field<Guid>("ObjectID") equals objectID
				select phaseElement;

			// alle attrib_general löschen, deren object-id mit einer der zu löschenden pe-ids übereinstimmt
			var phaseElements2 =
			from general in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
			join objectID in phaseElementIDs
			on general.Field<Guid>("ObjectID") equals objectID
			select general;

			// alle relation löschen, deren object-id mit einer der zu löschenden pe-ids übereinstimmt
			var phaseElements3 =
			from relation in DataSet.Tables["tabRelation"].AsEnumerable()
			join objectID in phaseElementIDs
			on relation.Field<Guid>("ObjectID") equals objectID
			select relation;

			// die Objecte selbst löschen
			var phaseElements4 =
			from objectPhaseElementE in DataSet.Tables["tabObject"].AsEnumerable()
			join objectID in phaseElementIDs
			on objectPhaseElementE.Field<Guid>("ObjectID") equals objectID
			select objectPhaseElementE;

			// Every count is checked before any row is deleted, so a mismatch leaves the tables
			// untouched. Each ID needs exactly one row in each attribute table and in tabObject,
			// and exactly two relation rows; 3 IDs need 3, 3, 6 and 3 rows.
			if (phaseElements1.Count() != phaseElementIDs.Count
				|| phaseElements2.Count() != phaseElementIDs.Count
				|| phaseElements3.Count() != 2 * phaseElementIDs.Count // plus auch die entfernung vom project
				|| phaseElements4.Count() != phaseElementIDs.Count)
			{
				throw new InvalidOperationException();
			}

			foreach (var phaseElement in phaseElements1)
				phaseElement.Delete();
			foreach (var phaseElement in phaseElements2)
				phaseElement.Delete();
			foreach (var phaseElement in phaseElements3)
				phaseElement.Delete();
			foreach (var objectPhaseElement in phaseElements4)
				objectPhaseElement.Delete();
		}

		/// <summary>
		/// Marks every row of the collected phases and phase elements as deleted, then removes
		/// their planning-level contract rules. It returns early only when phaseIDs is null or
		/// empty.
		/// </summary>
		private void RemoveAll(List<Guid> phaseIDs, List<Guid> phaseElementIDs)
		{
			if (phaseIDs == null || phaseIDs.Count == 0)
				return;

			// Phases and phase elements both have general and object rows, so these two queries
			// join against the combined list.
			List<Guid> allItems = new List<Guid>(phaseIDs);
			allItems.AddRange(phaseElementIDs);

			var phases1 =
				from phase in DataSet.Tables["tabAttribPhase"].AsEnumerable()
				join objectID in phaseIDs
				on phase.Field<Guid>("ObjectID") equals objectID
				select phase;

			var phases2 =
				from phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
				join objectID in phaseElementIDs on phaseElement.Field<Guid>("ObjectID") equals objectID
				select phaseElement;

			var phases3 =
				from general in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
				join objectID in allItems on general.Field<Guid>("ObjectID") equals objectID
				select general;

			// Selects the single relation that hangs each phase under its parent phase or under
			// the project. The relations that a phase holds to its children are covered by
			// deleting those children, which are also in phaseIDs.
			var phases4 =
				from relation in DataSet.Tables["tabRelation"].AsEnumerable()
				where relation.Field<string>("RelationName") == "Phase-Phase" || relation.Field<string>("RelationName") == "Project-Phase"
				join objectID in phaseIDs on relation.Field<Guid>("RelationObjectID") equals objectID
				select relation;

			var phases5 =
				from relation in DataSet.Tables["tabRelation"].AsEnumerable()
				join objectID in phaseElementIDs on relation.Field<Guid>("ObjectID") equals objectID
				select relation;

			var phases6 =
				from objectPhaseE in DataSet.Tables["tabObject"].AsEnumerable()
				join objectID in allItems on objectPhaseE.Field<Guid>("ObjectID") equals objectID
				select objectPhaseE;

			// Expected counts for 2 phases and 3 phase elements are 2, 3, 5, 2, 6 and 5. Any other
			// result throws before anything is deleted.
			if (phases1.Count() != phaseIDs.Count
				|| phases2.Count() != phaseElementIDs.Count
				|| phases3.Count() != phaseIDs.Count + phaseElementIDs.Count
				|| phases4.Count() != phaseIDs.Count
				|| phases5.Count() != 2 * phaseElementIDs.Count
				|| phases6.Count() != phaseIDs.Count + phaseElementIDs.Count
				) {
				throw new InvalidOperationException();
			}

			foreach (var phase in phases1)
				phase.Delete();
			foreach (var phaseE in phases2)
				phaseE.Delete();
			foreach (var phase in phases3)
				phase.Delete();
			// Both relation queries read tabRelation, so they are materialised into one list
			// before the first Delete changes row states.
			foreach (var phase in phases4.Concat(phases5).ToList())
				phase.Delete();
			foreach (var phaseE in phases6)
				phaseE.Delete();

			// Receives phase IDs and phase-element IDs alike.
			RemovePlanningLevelsContractRules(allItems);
		}

		/// <summary>
		/// Runs one lookup per ID. Each entry found gets Delete followed by its own Update call,
		/// separate from the dataset commit that follows.
		/// </summary>
		private void RemovePlanningLevelsContractRules(List<Guid> phaseIDs)
		{
			foreach (var phaseID in phaseIDs)
			{
				var addReqSet = Database.GetAttribPlanningLevelContractRuleSetByCrID(phaseID);
				for (int i = 0; i < addReqSet.Count; i++)
				{
					addReqSet[i].Delete();
					addReqSet[i].Update();
				}
			}
		}

		/// <summary>
		/// Depth-first walk that appends phaseID before its subtree. Child phases come over
		/// Phase-Phase relations, and the phase's own elements are appended after all of its
		/// descendants.
		/// </summary>
		private void CollectObjects(Guid phaseID, List<Guid> phaseIDs, List<Guid> phaseElementIDs)
		{
			phaseIDs.Add(phaseID);
			// alle Kind-Phasen
			var nextPhases = 
				from relations in DataSet.Tables["tabRelation"].AsEnumerable()
				where relations.Field<string>("RelationName") == "Phase-Phase" && relations.Field<Guid>("ObjectID") == phaseID
				select relations.Field<Guid>("RelationObjectID");
			foreach (Guid nextPhaseID in nextPhases)
				CollectObjects(nextPhaseID, phaseIDs, phaseElementIDs);

			// alle kind-PhaseElements
			var nextPhaseElements =
				from relation in DataSet.Tables["tabRelation"].AsEnumerable()
				where relation.Field<string>("RelationName") == "PhaseElement-Phase" && relation.Field<Guid>("RelationObjectID") == phaseID
				select relation.Field<Guid>("ObjectID");
			// Pre-sizes the list for the new elements. Count() reruns the query each time it is
			// called.
			if (nextPhaseElements.Count() > 0)
			{
				phaseElementIDs.Capacity = phaseElementIDs.Count + nextPhaseElements.Count();
				foreach (var nextPhaseElement in nextPhaseElements)
				{
					phaseElementIDs.Add(nextPhaseElement);
				}
			}
		}

		/// <summary>
		/// Gibt die Quantität der Projektphase und Projektphasenelemente des Projektes 
		/// ohne Sub-Phasetypen-Unterscheidung 
		/// für eine bestimmte Projektphasetyp-Id zurück.
		/// </summary>
		/// <param name="phaseTypeID"></param>
		/// <param name="phaseCount"></param>
		/// <param name="phaseElementCount"></param>
		public void GuantifyPhaseType(Guid phaseTypeID, out int phaseCount, out int phaseElementCount)
		{
			// The out parameters are set first so they hold 0 even if GetProject or the trace
			// throws.
			phaseCount = 0;
			phaseElementCount = 0;
			Guid projectID;
			string projectName;
			GetProject(out projectID, out projectName);
			TracePhaseCollector collector = new TracePhaseCollector();
			TraceProjectPhases(projectID, phaseTypeID, collector);
			List<Guid> phaseIDs = new List<Guid>();
			List<Guid> phaseElementIDs = new List<Guid>();
			foreach (var phaseID in collector.phases)
				CollectObjects(phaseID, phaseIDs, phaseElementIDs);
			phaseCount = phaseIDs.Count;
			phaseElementCount = phaseElementIDs.Count;
		}

		/// <summary>
		/// Löscht alle Objekte, die unterhalb der Projektphasen-Typ-Knoten liegen. 
		/// Die Projektphasen-Typ-Knoten selbst bleiben erhalten.
		/// </summary>
		/// <param name="phaseTypeID"></param>
		public int DeletePhaseTypeObjects(Guid phaseTypeID)
		{
			Guid projectID;
			string projectName;
			GetProject(out projectID, out projectName);
			TracePhaseCollector collector = new TracePhaseCollector();
			TraceProjectPhases(projectID, phaseTypeID, collector);
			List<Guid> phaseIDs = new List<Guid>();
			List<Guid> phaseElementIDs = new List<Guid>();
			foreach (var phaseID in collector.phases)
				CollectObjects(phaseID, phaseIDs, phaseElementIDs);
			RemoveAll(phaseIDs, phaseElementIDs);
			int nAffectedRows = DeleteAll();
			// The item list is cleared and the progress event raised only when rows were actually
			// deleted.
			if (nAffectedRows > 0)
			{
				ClearItemListData();
				RaiseElementProgressChangedEvent();
			}
			return nAffectedRows;
		}

		/// <summary>
		/// Copiert alle Elemente (Phasen, Phasenelemente, Verbindungen) unterhalb der Phasenknoten eines bestimmten Typs
		/// unterhalb des Typen-Phasenknoten des neuen Phasenknotens
		/// </summary>
		/// <param name="phaseTypeID"></param>
		/// <param name="targetPhaseTypeID"></param>
		public int CopyPhaseTypeObjects(Guid phaseTypeID, Guid targetPhaseTypeID)
		{
			Guid projectID;
			string projectName;
			GetProject(out projectID, out projectName);
			TracePhaseCollector collector = new TracePhaseCollector();
			TraceProjectPhases(projectID, phaseTypeID, collector);
			foreach (var phaseID in collector.phases)
				CopyPhase(phaseID, projectID, "Project-Phase", targetPhaseTypeID);
			int nAffectedRows = UpdateAll();
			if (nAffectedRows > 0)
			{
				ClearItemListData();
				RaiseElementProgressChangedEvent();
			}
			return nAffectedRows;
		}

		/// <summary>
		/// Kopiert die Phase mit allen Unterphasen und allen Phasenelementen.
		/// Gibt die Phasen-ID der kopierten Phase zurück
		/// </summary>
		/// <param name="fromPhaseID"></param>
		/// <param name="parentID"></param>
		/// <param name="relationName"></param>
		/// <param name="phaseTypeID"></param>
		/// <returns></returns>
		private Guid CopyPhase(Guid fromPhaseID, Guid parentID, string relationName, Guid phaseTypeID)
		{
			Guid newPhaseID = Guid.NewGuid();
			DataSet.Tables["tabObject"].Rows.Add(new object[] { newPhaseID, "Phase" });
			DataSet.Tables["tabRelation"].Rows.Add(new object[] { Guid.NewGuid(), parentID, newPhaseID, relationName });
			DataRow fromPhaseRow = GetPhaseDataRow(fromPhaseID);
			DataRow fromGeneral = GetGeneralDataRow(fromPhaseID);
			string phaseTypeName = Database.PhaseTypeMediator.GetPhaseTypeName(phaseTypeID);
			// für die Phase 
			DataSet.Tables["tabAttribGeneral"].Rows.Add(new object[] 
				{ 
					Guid.NewGuid(), 
					newPhaseID, 
					phaseTypeName, 
					fromGeneral["Description"]
				});
			DataSet.Tables["tabAttribPhase"].Rows.Add(new object[] 
				{ 
					Guid.NewGuid(), 
					newPhaseID, 
					fromPhaseRow["Nr"], 
					fromPhaseRow["StartDate"], 
					fromPhaseRow["EndDate"], 
					fromPhaseRow["ProductionDate"], 
					phaseTypeID,
					fromPhaseRow["Color"]
				});
			TracePhaseCollector collector = new TracePhaseCollector();
			// muß immer die alte aktuelle ID abgefragt werden, da die neue Phase nur eine Bezeichnung für den Phasentyp im Klartext enthält
			TracePhasePhases(fromPhaseID, CDbTools.GetSafeGuid(fromPhaseRow["PhaseTypeID"]), collector);
			foreach (var phaseID in collector.phases)
				CopyPhase(phaseID, newPhaseID, "Phase-Phase", phaseTypeID);
			TracePhaseElementsCopy copy = new TracePhaseElementsCopy(DataSet,newPhaseID);
			CopyPhaseElements(fromPhaseID, copy);
			return newPhaseID;
		}

		/// <summary>
		/// Walks from an element to its phase elements, then to the phases those phase elements are
		/// related to, keeping only phases of phaseTypeID. The collector gets one MapElement call
		/// per match, so an element with phase elements in two such phases is reported twice.
		/// </summary>
		public void TraceElementMapping(List<Guid> elementIDs, Guid phaseTypeID, IElementMappingCollector collector)
		{
			var elementList =
				from id in elementIDs.Cast<Guid>()
				join peRelation in DataSet.Tables["tabRelation"].AsEnumerable()
				on id equals peRelation.Field<Guid>("RelationObjectID")
				join phaseElement in DataSet.Tables["tabAttribPhaseElement"].AsEnumerable()
				on peRelation.Field<Guid>("ObjectID") equals phaseElement.Field<Guid>("ObjectID")
				join pRelation in DataSet.Tables["tabRelation"].AsEnumerable()
				on peRelation.Field<Guid>("ObjectID") equals pRelation.Field<Guid>("ObjectID")
				join phase in DataSet.Tables["tabAttribPhase"].AsEnumerable()
				on pRelation.Field<Guid>("RelationObjectID") equals phase.Field<Guid>("ObjectID")
				where phase.Field<Guid>("PhaseTypeID") == phaseTypeID
				select new
				{
					// ObjectID is the element ID from the input list, not the phase element's ID.
					ObjectID = id,
					Progress = phaseElement.Field<int>("Progress"),
					PhaseID = pRelation.Field<Guid>("RelationObjectID"),
					ProductionDate = phase.Field<DateTime>("ProductionDate")
				};
			foreach (var element in elementList)
				collector.MapElement(element.ObjectID, element.PhaseID, element.ProductionDate, element.Progress);
		}
		

		/// <summary>
		/// Gets or sets the readOnly field with no checks.
		/// </summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}
	}
}
