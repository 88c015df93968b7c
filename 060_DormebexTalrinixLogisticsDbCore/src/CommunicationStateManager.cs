/*
 * Reads and writes element states directly through the database and builds, for one mandant, the
 * in-memory lookup tables that the inherited state logic works on. GetElementState and
 * ElemenetStatusChanged both fetch the element's state record through Database, and a change is
 * written in its own transaction. Init has to run before any state work. It empties the inherited
 * collections and refills them from the database: valid states with their condition IDs, valid
 * conditions, and valid actions with their condition lists per type. It also loads the
 * stored-procedure functions with the action each is bound to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.StatusManagement;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CommunicationStateManager : StateManagerBase
    {
        #region Constructor

        public CommunicationStateManager(CDatabase database)
            : base(database)
        {
        }

        #endregion


        #region interface of base class

        /// <summary>
        /// An element with no state record yields a State as its parameterless constructor leaves
        /// it, not null.
        /// </summary>
        protected override State GetElementState(Guid elementID)
        {
            State state = new State();
            CAttribElementState elementState = Database.GetAttribElementState(elementID);
            if (elementState != null)
            {
                state._stateID = elementState.State;
            }
            return state;
        }

        /// <summary>
        /// Only an existing record is updated; an element without one stays without a state. On
        /// failure the transaction is aborted before the exception is handed to
        /// CDbTools.DelegateException.
        /// </summary>
        protected override void ElemenetStatusChanged(Guid elementID, Guid stateID)
        {
            CAttribElementState attrib = Database.GetAttribElementState(elementID);
            if (attrib != null)
            {
                try
                {
                    Database.BeginTransaction();
                    attrib.State = stateID;
                    attrib.Update();
                    Database.Commit();
                }
                catch (Exception e)
                {
                    Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
        }

        #endregion

        #region Init


        /// <summary>
        /// Each call rebuilds everything for the given mandant. _conditions and _actions are
        /// cleared only when their own section starts, so an exception in the state section leaves
        /// them holding data from the previous call.
        /// </summary>
        public virtual void Init(Guid actualTIMMandant)
        {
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

                // Invalid states are skipped entirely, so they also get no entry in
                // _conditionsTable.
                if (!stateSet[nStateIdx].Valid)
                {
                    continue;
                }

                newState = new State(stateSet[nStateIdx]);
                _states.Add(newState);


                // Add state conditions list - the condition between states
                _conditionsTable.Add(newState, new List<Guid>());

                // The query runs once per state over every tabRelation row of the State-Condition
                // set, keeping the RelationObjectID of rows whose ObjectID is this state. The cost
                // grows with the number of states times the number of relation rows.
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
                // Validator conditions go into two lists. Each validator row's Value selects index
                // 0 or 1, and any other Value throws when used as the index below.
                _actionsTable.Add(actionUid, new List<Guid>[2]);
                _actionsTable[actionUid][0] = new List<Guid>();
                _actionsTable[actionUid][1] = new List<Guid>();

                // Add the structure with the conditions and reset some values
                if (!_actionsConditions.ContainsKey(actionUid))
                {
                    // One list per condition type, indexed by the ActionConditionTypes constants
                    // used below.
                    _actionsConditions.Add(actionUid, new List<Guid>[ActionConditionTypes.Count]);

                    for (int i = 0; i < ActionConditionTypes.Count; i++)
                    {
                        _actionsConditions[actionUid][i] = new List<Guid>();
                    }
                }

                // Fill actions conditions
                CAttribActionConditionsSet actionsSet;
                // Each of the four trigger types needs its own query, so every valid action costs
                // five GetAttribActionsConditions calls including the validators.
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
                // Every function starts unbound with Guid.Empty. The relation loop below
                // overwrites the binding with the related action, and it also adds entries for
                // relation objects that are not in the function set.
                _sFunctionsBindings[oSFunctions[nDataRow].ObjectID] = Guid.Empty;
                // One GetAttribGeneral call per function to look up its name.
                _sFunctions.Add(new KeyValuePair<Guid, string>(oSFunctions[nDataRow].ObjectID, _database.GetAttribGeneral(oSFunctions[nDataRow].ObjectID).Name));
            }

            CRelationSet oSFunctionsActRel;

            oSFunctionsActRel = CStoredProcedures.GetAllSFunctionActionRelations(_database, Guid.Empty);

            for (int i = 0; i < oSFunctionsActRel.Count; i++)
            {
                // When a function appears in several relations, the last one read wins.
                _sFunctionsBindings[oSFunctionsActRel[i].ObjectID] = oSFunctionsActRel[i].RelationObjectID;
            }
        } 


        #endregion
    }
}
