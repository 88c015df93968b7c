/*
 * Keeps element states and element conditions in caller-supplied export data sets, keyed by table
 * name, instead of in the database. It builds the same mandant lookup tables from the database as
 * the database-backed manager. Init must come first: it stores the export sets that
 * GetElementState, ElemenetStatusChanged and SaveElementConditions use, then clears and refills
 * the inherited collections. State reads and writes use tabAttribElementState and are skipped when
 * that table is absent. Saving conditions uses tabAttribElementCondition and requires that table
 * to be present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.StatusManagement;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class PhaseExportStateManager : StateManagerBase
    {
        /// <summary>
        /// Null until Init runs, so every override below needs Init first. The dictionary is the
        /// caller's own object, so rows written here land in the caller's sets.
        /// </summary>
        private Dictionary<string, CDbSet> m_dbExportSets;

        #region Constructor

        public PhaseExportStateManager(CDatabase database)
            : base(database)
        {
        }

        #endregion

        #region interface of base class

        protected override State GetElementState(Guid elementID)
        {
            State state = new State();
            // Without the table, or without a row for the element, the State keeps its constructed
            // default.
            if (m_dbExportSets.ContainsKey("tabAttribElementState"))
            {
                DataRow elementState = m_dbExportSets["tabAttribElementState"].GetDataRow(elementID);

                if (elementState != null)
                {
                    state._stateID = CDbTools.GetSafeGuid(elementState["State"]);
                }
            }
            return state;
        }

        protected override void ElemenetStatusChanged(Guid elementID, Guid stateID)
        {
            // The state object is built from the element and state IDs and handed to
            // InsertUpdateDataRow. Nothing is written to the database here and no transaction is
            // opened.
            if (m_dbExportSets.ContainsKey("tabAttribElementState"))
            {
                CAttribElementState elementState = new CAttribElementState(Database, elementID, stateID);
                m_dbExportSets["tabAttribElementState"].InsertUpdateDataRow(elementState);
            }
        }
        #endregion

        #region Init

        public virtual void Init(Guid actualTIMMandant, Dictionary<string, CDbSet> DbExportSets)
        {
            // Stored first so the export tables are in place before any state query can use them.
            m_dbExportSets = DbExportSets;

            // Clear all data structes
            _states.Clear();
            _actionsTable.Clear();
            _conditionsTable.Clear();
            _actionsConditions.Clear();
            _sFunctions.Clear();
            _sFunctionsBindings.Clear();

            // Get all states for current mandant
            CStateSet stateSet = _database.GetViewStateSet(actualTIMMandant);

            // Get the state conditions sets
            string[] relations = { "State-Condition" };
            CRelationSet stateConditionSet = _database.GetRelationSet(relations);

            // Runtime Structure Init: Read all states with their conditions
            for (int nStateIdx = 0; nStateIdx < stateSet.Count; nStateIdx++)
            {
                State newState;

                if (!stateSet[nStateIdx].Valid)
                {
                    continue;
                }

                newState = new State(stateSet[nStateIdx]);
                _states.Add(newState);


                // Add state conditions list - the condition between states
                _conditionsTable.Add(newState, new List<Guid>());

                // Scans every tabRelation row of the State-Condition set once per state and keeps
                // the condition IDs whose ObjectID is this state.
                var stateConditions = from objects in stateConditionSet.DataSet.Tables["tabRelation"].AsEnumerable()
                                      where objects.Field<Guid>("ObjectID") == newState._stateID
                                      select new { RelationObjectID = objects.Field<Guid>("RelationObjectID") };

                foreach (var r in stateConditions)
                {
                    _conditionsTable[newState].Add(r.RelationObjectID);
                }
            }

            // Runtime Structure Init: Read all conditions
            _conditions.Clear();

            CViewConditionSet conditionSet = _database.GetConditions(actualTIMMandant);

            for (int i = 0; i < conditionSet.Count; i++)
            {
                if (conditionSet[i].IsObjectValid)
                {
                    _conditions.Add(conditionSet[i].ObjectID,
                        new Condition(conditionSet[i].ObjectID, conditionSet[i].Name, conditionSet[i].Sequence));
                }
            }

            // Runtime Structure Init: Read all actions with their conditions
            _actions.Clear();

            CViewActionSet actionSet = _database.GetViewActionSet(actualTIMMandant);

            for (int nActionIdx = 0; nActionIdx < actionSet.Count; nActionIdx++)
            {
                // Get the action data and the action identifier
                CViewAction currentAction = actionSet[nActionIdx];
                Guid actionUid = currentAction.ObjectID;

                if (!currentAction.IsObjectValid)
                {
                    continue;
                }

                // Fill actions datastructure
                _actions.Add(actionUid, new ActionData(currentAction));
                // Indexes 0 and 1 take validator conditions by their Value; any other Value throws
                // when used as the index below.
                _actionsTable.Add(actionUid, new List<Guid>[2]);
                _actionsTable[actionUid][0] = new List<Guid>();
                _actionsTable[actionUid][1] = new List<Guid>();

                // Add the structure with the conditions and reset some values
                if (!_actionsConditions.ContainsKey(actionUid))
                {
                    _actionsConditions.Add(actionUid, new List<Guid>[ActionConditionTypes.Count]);

                    for (int i = 0; i < ActionConditionTypes.Count; i++)
                    {
                        _actionsConditions[actionUid][i] = new List<Guid>();
                    }
                }

                // Fill actions conditions
                CAttribActionConditionsSet actionsSet;
                // Each condition type needs its own GetAttribActionsConditions query and fills the
                // list at that type's index.
                actionsSet = _database.GetAttribActionsConditions(actionUid, ActionConditionTypes.ON_ACTION_SET);

                for (int i = 0; i < actionsSet.Count; i++)
                {
                    _actionsConditions[actionUid][ActionConditionTypes.ON_ACTION_SET].AddOnce(actionsSet[i].ConditonID);
                }

                actionsSet = _database.GetAttribActionsConditions(actionUid, ActionConditionTypes.ON_ACTION_RESET);

                for (int i = 0; i < actionsSet.Count; i++)
                {
                    _actionsConditions[actionUid][ActionConditionTypes.ON_ACTION_RESET].AddOnce(actionsSet[i].ConditonID);
                }

                actionsSet = _database.GetAttribActionsConditions(actionUid, ActionConditionTypes.ON_REVERSE_ACTION_SET);

                for (int i = 0; i < actionsSet.Count; i++)
                {
                    _actionsConditions[actionUid][ActionConditionTypes.ON_REVERSE_ACTION_SET].AddOnce(actionsSet[i].ConditonID);
                }

                actionsSet = _database.GetAttribActionsConditions(actionUid, ActionConditionTypes.ON_REVERSE_ACTION_RESET);

                for (int i = 0; i < actionsSet.Count; i++)
                {
                    _actionsConditions[actionUid][ActionConditionTypes.ON_REVERSE_ACTION_RESET].AddOnce(actionsSet[i].ConditonID);
                }


                actionsSet = _database.GetAttribActionsConditions(actionUid, ActionConditionTypes.VALIDATOR);

                for (int i = 0; i < actionsSet.Count; i++)
                {
                    _actionsTable[actionUid][actionsSet[i].Value].AddOnce(actionsSet[i].ConditonID);
                }
            }


            // Runtime Structure Init: Read all available storedprocedure functions
            CObjectSet oSFunctions;
            int nDataRow;

            oSFunctions = CStoredProcedures.GetAllSFunctions(_database);

            for (nDataRow = 0; nDataRow < oSFunctions.Count; nDataRow++)
            {
                // Functions default to Guid.Empty until the relation loop binds them; a function
                // in several relations ends up with the last one read.
                _sFunctionsBindings[oSFunctions[nDataRow].ObjectID] = Guid.Empty;
                _sFunctions.Add(new KeyValuePair<Guid, string>(oSFunctions[nDataRow].ObjectID, _database.GetAttribGeneral(oSFunctions[nDataRow].ObjectID).Name));
            }

            CRelationSet oSFunctionsActRel;

            oSFunctionsActRel = CStoredProcedures.GetAllSFunctionActionRelations(_database, Guid.Empty);

            for (int i = 0; i < oSFunctionsActRel.Count; i++)
            {
                _sFunctionsBindings[oSFunctionsActRel[i].ObjectID] = oSFunctionsActRel[i].RelationObjectID;
            }

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Replaces an element's rows in tabAttribElementCondition with the condition IDs held in
        /// ElementConditions: matching rows are deleted, then one row per condition is written. An
        /// element with no entry in ElementConditions leaves the table untouched. The table must be
        /// in the export sets, or the dictionary lookup throws KeyNotFoundException.
        /// </summary>
        public override void SaveElementConditions(Guid elementID)
        {
            string filter;
            foreach (KeyValuePair<Guid, List<Guid>> elementConditionReailtion in ElementConditions)
            {
                if (elementConditionReailtion.Key == elementID)
                {
                    // The Select filter compares ObjectID with the element ID in the default
                    // hyphenated form of Guid.ToString.
                    filter = "ObjectID = '" + elementID.ToString() + "'";
                    foreach (DataRow relationRow in m_dbExportSets["tabAttribElementCondition"].Select(filter))
                    {

                        // DataRow.Delete removes rows that were only added and marks the others as
                        // deleted, so the element's earlier condition rows drop out before the new
                        // ones are written.
                        relationRow.Delete();
                    }

                    foreach (Guid conditionID in elementConditionReailtion.Value)
                    {
                        var elementCondition = new CAttribElementCondition(_database, elementConditionReailtion.Key, conditionID);
                        m_dbExportSets["tabAttribElementCondition"].InsertUpdateDataRow(elementCondition);
                    }
                    // Only the first entry with this key is handled; the loop stops there.
                    break;
                }
            }
        }

        #endregion

    }
}
