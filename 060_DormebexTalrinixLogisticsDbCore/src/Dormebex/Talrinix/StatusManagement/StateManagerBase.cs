/*
 * Holds an in-memory copy of a status model loaded from the database: states with the conditions
 * that define them, conditions, actions with their validator and per-event condition lists, and
 * S-function bindings to actions. Init fills these tables, and SaveData writes them back in one
 * transaction. In between, callers read and change per-element condition sets, test whether an
 * action is possible, and work out an element's state from its conditions. Element conditions are
 * loaded lazily per element from the database. Derived classes supply how an element's stored
 * state is read and what happens when a new state is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.StatusManagement
{
    public abstract class StateManagerBase
    {
        /// <summary>
        /// When this is null, Init and SaveData return at once and leave the tables unchanged.
        /// </summary>
        protected CDatabase _database;
        /// <summary>
        /// The setter only swaps the connection; the cached tables keep their old contents until
        /// Init runs again.
        /// </summary>
        public CDatabase Database
        {
            get { return _database; }
            set { _database = value; }
        }
        /// <summary>
        /// Maps each State instance from _states to the condition IDs that define it. Lookups rely
        /// on passing the same instances that GetState returns.
        /// </summary>
        protected Dictionary<State, List<Guid>> _conditionsTable = new Dictionary<State, List<Guid>>();
        public Dictionary<State, List<Guid>> ConditionsTable
        {
            get { return _conditionsTable; }
        }

        /// <summary>
        /// Per action ID, an array of two lists indexed by ActionConditionValues.TRUE and FALSE:
        /// conditions an element must have, and conditions it must not have, for the action to be
        /// possible.
        /// </summary>
        protected Dictionary<Guid, List<Guid>[]> _actionsTable = new Dictionary<Guid, List<Guid>[]>();
        public Dictionary<Guid, List<Guid>[]> ActionsTable
        {
            get { return _actionsTable; }
        }

        /// <summary>
        /// Cache of element ID to State. It is filled by TryGetElementStatus and
        /// ElementStatusFromConditions and is not cleared by Init.
        /// </summary>
        protected Dictionary<Guid, State> _elementStatuses = new Dictionary<Guid, State>();
        public Dictionary<Guid, State> ElementStatuses
        {
            get { return _elementStatuses; }
        }

        /// <summary>
        /// Current condition IDs per element. An entry appears through InitElementConditions or
        /// SetElementCondition, and Init does not clear it.
        /// </summary>
        protected Dictionary<Guid, List<Guid>> _elementConditions = new Dictionary<Guid, List<Guid>>();
        public Dictionary<Guid, List<Guid>> ElementConditions
        {
            get { return _elementConditions; }
        }

        /// <summary>
        /// Pairs of S-function ID and name, filled by Init.
        /// </summary>
        protected List<KeyValuePair<Guid, string>> _sFunctions = new List<KeyValuePair<Guid,string>>();
        public List<KeyValuePair<Guid, string>> SFunctions
        {
            get 
            {
                // Reading the property sorts the stored list in place by name, so the order of
                // _sFunctions changes after any read.
                _sFunctions.Sort(delegate(KeyValuePair<Guid, string> pair1, KeyValuePair<Guid, string> pair2)
                {
                    return pair1.Value.CompareTo(pair2.Value);
                });
                return _sFunctions; 
            }
        }

        /// <summary>
        /// S-function ID to bound action ID. Guid.Empty means no binding, and SaveData deletes the
        /// stored relation in that case.
        /// </summary>
        protected Dictionary<Guid, Guid> _sFunctionsBindings = new Dictionary<Guid, Guid>();
        public Dictionary<Guid, Guid> SFunctionBindings
        {
            get { return _sFunctionsBindings; } 
        }

        protected List<State> _states = new List<State>();
        public List<State> States
        {
            get { return _states; }
        }
        /// <summary>
        /// Only conditions whose database object is valid are kept. Init also uses these keys to
        /// filter the conditions linked to each state.
        /// </summary>
        protected Dictionary<Guid, Condition> _conditions = new Dictionary<Guid, Condition>();
        public Dictionary<Guid, Condition> Conditions
        {
            get { return _conditions; }
        }
        /// <summary>
        /// Builds a new list on every read, ordered by _sequence and reduced to ID and name.
        /// List.Sort is not stable, so conditions with equal sequence may come out in any order.
        /// </summary>
        public List<KeyValuePair<Guid, string>> SortedConditions
        {
            get {
                List<KeyValuePair<Guid, Condition>> SortList = new List<KeyValuePair<Guid, Condition>>(Conditions);
                SortList.Sort(delegate(KeyValuePair<Guid, Condition> pair1, KeyValuePair<Guid, Condition> pair2)
                {
                    return pair1.Value._sequence.CompareTo(pair2.Value._sequence);
                });

                List<KeyValuePair<Guid, string>> retValue = new List<KeyValuePair<Guid, string>>();
                for (int i = 0; i < SortList.Count; i++)
                {
                    retValue.Add(new KeyValuePair<Guid, string>(SortList[i].Key, SortList[i].Value._name));
                }
                return retValue;
            }
        }

        protected Dictionary<Guid, ActionData> _actions = new Dictionary<Guid, ActionData>();
        public Dictionary<Guid, ActionData> Actions
        {
            get { return _actions; }
        }
        /// <summary>
        /// Same projection as SortedConditions, applied to actions and ordered by their _sequence.
        /// </summary>
        public List<KeyValuePair<Guid, string>> SortedActions
        {
            get
            {
                List<KeyValuePair<Guid, ActionData>> SortList = new List<KeyValuePair<Guid, ActionData>>(Actions);
                SortList.Sort(delegate(KeyValuePair<Guid, ActionData> pair1, KeyValuePair<Guid, ActionData> pair2)
                {
                    return pair1.Value._sequence.CompareTo(pair2.Value._sequence);
                });

                List<KeyValuePair<Guid, string>> retValue = new List<KeyValuePair<Guid, string>>();
                for (int i = 0; i < SortList.Count; i++)
                {
                    retValue.Add(new KeyValuePair<Guid, string>(SortList[i].Key, SortList[i].Value._name));
                }
                return retValue;
            }
        }
        /// <summary>
        /// Per action, one list per ActionConditionTypes slot. Init leaves the VALIDATOR slot empty
        /// because validator conditions live in _actionsTable, and SaveData reads that slot from
        /// there.
        /// </summary>
        protected Dictionary<Guid, List<Guid>[]> _actionsConditions = new Dictionary<Guid, List<Guid>[]>();
        public Dictionary<Guid, List<Guid>[]> ActionsConditions
        {
            get { return _actionsConditions; }
        }

        /// <summary>
        /// The tables stay empty until Init is called.
        /// </summary>
        protected StateManagerBase(CDatabase database)
        {
            _database = database;
        }
        /// <summary>
        /// Linear search over _states that returns null when no state has this ID.
        /// </summary>
        public State GetState(Guid id)
        {
            return States.Find(delegate(State s)
            {
                return (s._stateID == id);
            });
        }

        /// <summary>
        /// Rebuilds and sorts the whole condition list on every call. An unknown ID yields a
        /// default pair with Guid.Empty key and null name.
        /// </summary>
        public KeyValuePair<Guid, string> GetCondition(Guid id)
        {
            return SortedConditions.Find(delegate(KeyValuePair<Guid, string> cond)
            {
                return (cond.Key == id);
            });        
        }

        /// <summary>
        /// On a cache miss, or when a null is cached, asks the derived class through
        /// GetElementState and stores whatever it returns, null included, so a null result is
        /// retried on the next call.
        /// </summary>
        public virtual void TryGetElementStatus(Guid elementID, out State state)
        {
            _elementStatuses.TryGetValue(elementID, out state);
            if (state == null)
                _elementStatuses[elementID] = state = GetElementState(elementID);
        }

        /// <summary>
        /// Loads the element's conditions first if needed. An unknown action is never possible.
        /// Example: TRUE list {A}, FALSE list {B}; an element with {A} passes, {A,B} fails on B,
        /// and {} fails on A.
        /// </summary>
        public virtual bool ActionPossible(ActionBase a)
        {
            if (!_elementConditions.ContainsKey(a.ElementID))
                InitElementConditions(a.ElementID);

            List<Guid> conds;
            List<Guid>[] ActionConditions;
            _actionsTable.TryGetValue(a.ActionID, out ActionConditions);

            if (ActionConditions == null)
            {
                return false;
            }

            foreach (Guid condID in ActionConditions[(int)ActionConditionValues.TRUE])
            {
                _elementConditions.TryGetValue(a.ElementID, out conds);
                if (conds == null)
                    return false;
                else
                if (!conds.Contains(condID))
                    return false;
            }
            
            // This loop indexes _actionsTable directly; it is reached only after the lookup above
            // found the action.
            foreach (Guid condID in _actionsTable[a.ActionID][(int)ActionConditionValues.FALSE])
            {
                _elementConditions.TryGetValue(a.ElementID, out conds);
                if (conds == null)
                    return true;
                else
                if (_elementConditions[a.ElementID].Contains(condID))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule applied to a caller-supplied condition list without touching element state.
        /// The action ID must be in _actionsTable, or the indexer throws KeyNotFoundException.
        /// </summary>
        public virtual bool ActionPossible(List<Guid> conditions, Guid actionID)
        {
            foreach (Guid condID in _actionsTable[actionID][(int)ActionConditionValues.TRUE])
            {
                if (!conditions.Contains(condID))
                    return false;
            }

            foreach (Guid condID in _actionsTable[actionID][(int)ActionConditionValues.FALSE])
            {
                if (conditions.Contains(condID))
                    return false;
            }

            return true;
        }

        protected abstract State GetElementState(Guid elementID);

        /// <summary>
        /// Lists the conditions that block the action, each mapped to its current value. A required
        /// condition that is absent maps to FALSE, and a forbidden one that is present maps to
        /// TRUE. An empty result means nothing blocks. Unlike ActionPossible, an unknown action ID
        /// throws KeyNotFoundException.
        /// </summary>
        public Dictionary<Guid, int> MissingConditions(ActionBase a)
        {
            Dictionary<Guid, int> MissingConditions = new Dictionary<Guid, int>();
            if (!_elementConditions.ContainsKey(a.ElementID))
                InitElementConditions(a.ElementID);

            List<Guid> conds;

            foreach (Guid condID in _actionsTable[a.ActionID][(int)ActionConditionValues.TRUE])
            {
                 _elementConditions.TryGetValue(a.ElementID, out conds);
                 if ((conds != null) && (!conds.Contains(condID)))
                     MissingConditions[condID] = ActionConditionValues.FALSE;
            }

            foreach (Guid condID in _actionsTable[a.ActionID][(int)ActionConditionValues.FALSE])
            {
                _elementConditions.TryGetValue(a.ElementID, out conds);
                if ((conds != null) && (_elementConditions[a.ElementID].Contains(condID)))
                        MissingConditions[condID] = ActionConditionValues.TRUE;
            }

            return MissingConditions;
        }

        /// <summary>
        /// The target state must exist, the element's current state must resolve, and the element's
        /// conditions must already be loaded, since this method does not load them. The current
        /// state's value plays no further part. The final test is the IncludedIn extension of the
        /// element's list against the target state's list.
        /// </summary>
        public virtual bool StatusChangeAllowed(Guid elementID, Guid newStatusID)
        {

            #region check input parameters
            State newStatus = GetState(newStatusID);
            if (newStatus == null)
                return false;
            State currentStatus;
            TryGetElementStatus(elementID, out currentStatus);
            if (currentStatus == null)
                return false;
            // get list of conditions
            List<Guid> ElmConditions = null;
            if (!_elementConditions.TryGetValue(elementID, out ElmConditions))
                return false;

            List<Guid> StateConditions = null;
            if (!_conditionsTable.TryGetValue(newStatus, out StateConditions))
                return false;

            if (!ElmConditions.IncludedIn(StateConditions))
                return false;

            return true;
            #endregion
        }

        /// <summary>
        /// Determines the new element status according to the current element conditions
        /// (used when load element, or as a response to some action)
        /// </summary>
        /// <param name="elID">ID of the Element</param>
        /// <returns>true if operation is successful</returns>
        public virtual bool ElementStatusFromConditions(Guid elID)
        {
            // Exact matches are collected separately from states found by the IncludedIn test, and
            // an exact match always wins over them.
            List<State> includedInStates = new List<State>();
            List<State> equalStates = new List<State>();

            if (!_elementConditions.ContainsKey(elID))
                InitElementConditions(elID);

            List<Guid> conds = null;
            _elementConditions.TryGetValue(elID, out conds);

            if (conds == null)
            {
                // With no condition list, only states defined by an empty condition list are
                // candidates.
                foreach (KeyValuePair<State, List<Guid>> kvp in _conditionsTable)
                {
                    if (kvp.Value.Count == 0)
                        includedInStates.Add(kvp.Key);
                }
            }
            else
            {
                foreach (KeyValuePair<State, List<Guid>> kvp in _conditionsTable)
                {
                    // A state counts as an exact match when its list has the same length and
                    // contains every element condition. Example: element {A,B} matches a state
                    // {B,A}, but not {A,C}.
                    if (kvp.Value.Count == conds.Count)
                    {
                        equalStates.AddOnce(kvp.Key);
                        foreach (Guid condID in conds)
                            if (!kvp.Value.Contains(condID))
                            {
                                equalStates.Remove(kvp.Key);
                                break;
                            }
                        // States with the same count that fail the match skip the IncludedIn test
                        // entirely.
                        continue;
                    }

                    if (kvp.Value.IncludedIn(conds))
                        includedInStates.Add(kvp.Key);
                }
            }

            if (equalStates.Count > 0)
            {
                equalStates.Sort(delegate(State s1, State s2)
                {
                    // Sorts by _priority in descending order, so the highest-priority candidate
                    // lands at index 0.
                    return Comparer<double>.Default.Compare(s2._priority, s1._priority);
                });
                _elementStatuses[elID] = equalStates[0];
            }
            else
                if (includedInStates.Count > 0)
                {
                    includedInStates.Sort(delegate(State s1, State s2)
                    {
                        return Comparer<double>.Default.Compare(s2._priority, s1._priority);
                    });
                    _elementStatuses[elID] = includedInStates[0];
                }
            // If no candidate was found, any previously cached status is kept. The method fails
            // only when none is cached.
            if ((_elementStatuses.Count == 0) || !_elementStatuses.ContainsKey(elID) || (_elementStatuses[elID] == null))
                return false;

            // The hook fires on every successful call, even when the chosen state equals the one
            // cached before.
            ElemenetStatusChanged(elID, _elementStatuses[elID]._stateID);
            return true;
        }

        /// <summary>
        /// Dictionary.Add throws if the element already has an entry, which is why callers check
        /// ContainsKey first.
        /// </summary>
        public virtual void InitElementConditions(Guid elementID)
        {
            CAttribElementConditionSet conditions = _database.GetAttribElementConditionSet(elementID);
            _elementConditions.Add(elementID, new List<Guid>());
            for (int i = 0; i < conditions.Count; i++)
                _elementConditions[elementID].AddOnce(conditions[i].ConditionID);
        }

        /// <summary>
        /// Reloads the model from the database. Conditions are loaded before states because
        /// state-condition links are filtered against _conditions. Element conditions and statuses
        /// are kept across calls.
        /// </summary>
        public virtual void Init()
        {
            if (_database == null)
                return;
         
            _states.Clear();
            _actionsTable.Clear();
            _conditionsTable.Clear();
            _actionsConditions.Clear();
            _sFunctions.Clear();
            _sFunctionsBindings.Clear();

            _conditions.Clear();
            // Condition IDs come from the CurrentTIMMandant scope, and invalid objects are
            // skipped.
            CViewConditionSet Conds = _database.GetConditions(_database.CurrentTIMMandant);
            for (int i = 0; i < Conds.Count; i++)
                if (Conds[i].IsObjectValid)
                    _conditions.Add(Conds[i].ObjectID, new Condition(Conds[i].ObjectID, Conds[i].Name, Conds[i].Sequence, false));

            CStateSet states = _database.GetViewStateSet();
            CStateSet mstates = _database.GetViewStateSet(_database.CurrentTIMMandant);
            // The CurrentTIMMandant states are merged with the general state set through the set's
            // + operator. Only entries marked Valid become State objects.
            mstates = (CStateSet)(mstates + states);
            for (int i = 0; i < mstates.Count; i++)
                if (mstates[i].Valid)
                {
                    State state = new State(mstates[i]);
                    _states.Add(state);
                    _conditionsTable.Add(state, new List<Guid>());
                    // One query per state that reads its 'State-Condition' relations, with the
                    // state's Guid formatted into the SQL text.
                    CRelationSet relations = _database.GetRelationSet(String.Format(@"SELECT tr.*
                                  FROM  dbo.tabRelation tr 
                                  INNER JOIN viewState st ON tr.ObjectID = st.ObjectID 
                                  WHERE st.ObjectID='{0}' 
                                  AND tr.RelationName='State-Condition' ", state._stateID.ToString()));
                    for (int k = 0; k < relations.Count; k++)
                    {
                        // Links to conditions that were not loaded above are dropped.
                        if (_conditions.ContainsKey(relations[k].RelationObjectID))
                            _conditionsTable[state].Add(relations[k].RelationObjectID);
                    }
                }

            _actions.Clear();
            CViewActionSet actions = _database.GetViewActionSet(_database.CurrentTIMMandant);
            for (int i = 0; i < actions.Count; i++)
            {
                CViewAction action = actions[i];
                Guid ActionID = action.ObjectID;
                if (action.IsObjectValid)
                {
                    _actions.Add(ActionID, new ActionData(action));
                    // Two slots, index 0 and 1, matching the Value written for validator rows in
                    // SaveData.
                    _actionsTable.Add(ActionID, new List<Guid>[2]);
                    _actionsTable[ActionID][0] = new List<Guid>();
                    _actionsTable[ActionID][1] = new List<Guid>();

                    if (!_actionsConditions.ContainsKey(ActionID))
                    {
                        _actionsConditions.Add(ActionID, new List<Guid>[ActionConditionTypes.Count]);
                        for (int j = 0; j < ActionConditionTypes.Count; j++)
                            _actionsConditions[ActionID][j] = new List<Guid>();
                    }

                    CAttribActionConditionsSet conds;
                    conds = _database.GetAttribActionsConditions(ActionID, ActionConditionTypes.ON_ACTION_SET);
                    for (int j = 0; j < conds.Count; j++)
                        _actionsConditions[ActionID][ActionConditionTypes.ON_ACTION_SET].AddOnce(conds[j].ConditonID);

                    conds = _database.GetAttribActionsConditions(ActionID, ActionConditionTypes.ON_ACTION_RESET);
                    for (int j = 0; j < conds.Count; j++)
                        _actionsConditions[ActionID][ActionConditionTypes.ON_ACTION_RESET].AddOnce(conds[j].ConditonID);

                    conds = _database.GetAttribActionsConditions(ActionID, ActionConditionTypes.ON_REVERSE_ACTION_SET);
                    for (int j = 0; j < conds.Count; j++)
                        _actionsConditions[ActionID][ActionConditionTypes.ON_REVERSE_ACTION_SET].AddOnce(conds[j].ConditonID);

                    conds = _database.GetAttribActionsConditions(ActionID, ActionConditionTypes.ON_REVERSE_ACTION_RESET);
                    for (int j = 0; j < conds.Count; j++)
                        _actionsConditions[ActionID][ActionConditionTypes.ON_REVERSE_ACTION_RESET].AddOnce(conds[j].ConditonID);

                    conds = _database.GetAttribActionsConditions(ActionID, ActionConditionTypes.VALIDATOR);
                    // Each validator row's Value selects the list, so it must be 0 or 1, or the
                    // array access throws.
                    for (int j = 0; j < conds.Count; j++)
                        _actionsTable[ActionID][conds[j].Value].AddOnce(conds[j].ConditonID);
                }
            }

            CObjectSet SObjects = CStoredProcedures.GetAllSFunctions(_database);
            for (int i = 0; i < SObjects.Count; i++)
            {
                // Every S-function starts unbound. The relation pass below overwrites this with
                // the bound action where a relation exists.
                _sFunctionsBindings[SObjects[i].ObjectID] = Guid.Empty;
                _sFunctions.Add(new KeyValuePair<Guid, string>(SObjects[i].ObjectID, _database.GetAttribGeneral(SObjects[i].ObjectID).Name));
            }

            // For each relation, ObjectID is taken as the S-function and RelationObjectID as the
            // bound action.
            CRelationSet relations1 = CStoredProcedures.GetAllSFunctionActionRelations(_database, Guid.Empty);
            for (int i = 0; i < relations1.Count; i++)
                _sFunctionsBindings[relations1[i].ObjectID] = relations1[i].RelationObjectID;
        }

        /// <summary>
        /// Replaces the stored conditions of one element with the in-memory list. Nothing is
        /// written if the element has no entry, and if the stored set comes back null the loop
        /// stops before writing. It opens no transaction of its own.
        /// </summary>
        public virtual void SaveElementConditions(Guid elementID)
        {
            foreach (KeyValuePair<Guid, List<Guid>> kvp in ElementConditions)
            {
                if (kvp.Key == elementID)
                {
                    #region remove all conditions
                    CAttribElementConditionSet ConditionSet = _database.GetAttribElementConditionSet(elementID);
                    if (ConditionSet == null)
                        break;
                    for (int i = 0; i < ConditionSet.Count; i++)
                        ConditionSet[i].Delete();
                    #endregion
                    #region add conditions
                    foreach (Guid condID in kvp.Value)
                    {
                        CAttribElementCondition elemCondition = new CAttribElementCondition(_database, kvp.Key, condID);
                        elemCondition.Update();
                    }
                    #endregion
                    break;
                }
            }    
        }

        /// <summary>
        /// Deletes and rewrites, inside one transaction, all action conditions, all state-condition
        /// relations, and the conditions of every element currently in ElementConditions. Elements
        /// never loaded keep their stored rows. Any exception aborts the transaction and is
        /// rethrown.
        /// </summary>
        public virtual void SaveData()
        {
            if (_database == null)
                return;

            _database.BeginTransaction();
            try
            {
            #region delete all conditions
            CStoredProcedures.DeleteAllActionConditions(_database);

            CRelationSet relSet = CStoredProcedures.GetAllStateConditions(_database);
            if ((relSet != null) && (relSet.Count > 0))
                for (int i = 0; i < relSet.Count; i++)
                    relSet[i].Delete();

            foreach (KeyValuePair<Guid, List<Guid>> kvp in ElementConditions)
            {
                CAttribElementConditionSet ConditionSet = _database.GetAttribElementConditionSet(kvp.Key);
                if (ConditionSet != null)
                    for (int i = 0; i < ConditionSet.Count; i++)
                        ConditionSet[i].Delete();
            }
            #endregion

            #region save all states conditions
            foreach (State state in _conditionsTable.Keys)
                foreach (Guid condID in _conditionsTable[state])
                {
                    CRelation rel = new CRelation(_database, state._stateID, condID, "State-Condition");
                    rel.Update();
                }


            #endregion

            #region save plug-in conditions
            // Iterates the keys of _actionsConditions but also indexes _actionsTable; Init fills
            // both with the same action IDs.
            foreach (Guid actionID in _actionsConditions.Keys)
            {
                for (int i = 0; i < ActionConditionTypes.Count; i++)
                {
                    if (i == ActionConditionTypes.VALIDATOR)
                    {
                        // Validator rows are written from both _actionsTable lists, with Value set
                        // to the list index so Init can read them back into the same slot.
                        for (int j = 0; j < 2; j++)
                        {
                            foreach (Guid condID in _actionsTable[actionID][j])
                            {
                                CAttribActionConditions attrib = new CAttribActionConditions(_database, actionID, condID);
                                attrib.Type = i;
                                attrib.Value = j;
                                attrib.Update();
                            }
                        }
                    }
                    else
                    {
                        // Other condition types are written with only their Type set.
                        foreach (Guid condID in _actionsConditions[actionID][i])
                        {
                            CAttribActionConditions attrib = new CAttribActionConditions(_database, actionID, condID);
                            attrib.Type = i;
                            attrib.Update();
                        }
                    }

                }
            }
            #endregion

            #region save element conditions
            foreach (KeyValuePair<Guid, List<Guid>> kvp in ElementConditions)
            {
                if (kvp.Value == null)
                    continue;
                foreach (Guid condID in kvp.Value)
                {
                    CAttribElementCondition elemCondition = new CAttribElementCondition(_database, kvp.Key, condID);
                    elemCondition.Update();
                }
            }
            #endregion

            #region save sfunctions
            // Reconciles stored S-function relations with the bindings. With no stored relation,
            // one is created if a binding exists. With one, it is repointed or deleted. With
            // several, the method throws, which aborts the whole transaction.
            foreach (KeyValuePair<Guid, string> kvp in SFunctions)
            {
                CRelationSet rels = CStoredProcedures.GetAllSFunctionActionRelations(_database, kvp.Key);
                if (rels.Count == 0)
                {
                    if (SFunctionBindings.ContainsKey(kvp.Key) && (SFunctionBindings[kvp.Key] != Guid.Empty))
                    {
                        CRelation rel = new CRelation(_database, kvp.Key, SFunctionBindings[kvp.Key], "SFunction-Action");
                        rel.Update();
                    }
                }
                else
                    if (rels.Count == 1)
                    {
                        CRelation rel;
                        if (SFunctionBindings.ContainsKey(kvp.Key))
                            if (SFunctionBindings[kvp.Key] != Guid.Empty)
                            {
                                rel = rels[0];
                                rel.RelationObjectID = SFunctionBindings[kvp.Key];
                                rel.Update();
                            }
                            else
                                rels[0].Delete();
                        else
                            rels[0].Delete();

                    }
                    else
                        throw new Exception("SFunction has multiple Action bindings!");
            }
            #endregion
            _database.Commit();
            }
            catch
            {
                _database.Abort();
                throw;
            }
        }
        /// <summary>
        /// Called by ElementStatusFromConditions with the element and the ID of the state just
        /// chosen.
        /// </summary>
        protected abstract void ElemenetStatusChanged(Guid elementID, Guid stateID);
        #region Logistics
        /// <summary>
        /// When the element has no entry, the new list holds only this condition and nothing is
        /// loaded from the database. Later calls then see the entry and skip InitElementConditions.
        /// The method always returns true.
        /// </summary>
        public virtual bool SetElementCondition(Guid elementID, Guid conditionID)
        {
            List<Guid> currentElemConds;
            _elementConditions.TryGetValue(elementID, out currentElemConds);
            if (currentElemConds == null)
                _elementConditions.Add(elementID, new List<Guid>() { conditionID });
            else
                currentElemConds.AddOnce(conditionID);
            
            return true;
        }

        /// <summary>
        /// Returns false only when the element has no entry. Removing a condition the element lacks
        /// still returns true.
        /// </summary>
        public virtual bool ResetElementCondition(Guid elementID, Guid conditionID)
        {
            List<Guid> currentElemConds;
            _elementConditions.TryGetValue(elementID, out currentElemConds);
            if (currentElemConds == null)
            {
                #region not initialized
               return false;
                #endregion
            }

            currentElemConds.Remove(conditionID);

            return true;
        }

        /// <summary>
        /// Returns factor between 0.0 and 1.0 which represents current status weight for
        /// Earned Value Analysis purposes.
        /// </summary>
        /// <param name="statusID">State ID</param>
        /// <returns>Factor between 0.0 and 1.0 (inclusive)</returns>
        public virtual double StatusWeightFactor(Guid statusID)
        {
            double Sum = 0.0;
            double CurrentSum = 0.0;

            State current = GetState(statusID);

            foreach (State state in States)
            {
                Sum += state._weightFactor;
                
                if (current._priority >= state._priority)
                    CurrentSum += state._weightFactor;
            }

            // A zero total weight returns 0 instead of dividing.
            if (Sum != 0)
                return CurrentSum / Sum;

            return 0;
        }
        #endregion
    }
}
