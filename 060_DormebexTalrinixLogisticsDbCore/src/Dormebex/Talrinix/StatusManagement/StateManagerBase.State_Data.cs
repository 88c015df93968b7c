using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.StatusManagement
{

    #region --------== Datatypes ==--------

    #region ActionEventArgs: data-type for event callbacks
    /// <summary>
    /// event-arguments for action callbacks
    /// </summary>
    public class ActionEventArgs
    {
        public Guid _elementID;
        public Guid _actionID;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="elementID"></param>
        /// <param name="actionID"></param>
        public ActionEventArgs(Guid elementID, Guid actionID)
        {
            _elementID = elementID;
            _actionID = actionID;
        }
    }

    /// <summary>
    /// additional information about actions to display them in GUI buttons
    /// </summary>
    public class ActionData
    {
        #region fields

        public string _name;

        public int _sequence;

        #endregion

        #region ---- properties ----
        /// <summary>
        /// GetExecutionMode
        /// </summary>
        /// <returns></returns>
        public ActionExecutionMode ExecutionMode { get; private set; }
        /// <summary>
        /// GetImage24x24
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image Image24x24 { get; private set; }

        #endregion
        /// <summary>
        /// Ctor extract data from viewAction
        /// </summary>
        /// <param name="viewAction"></param>
        public ActionData(CViewAction viewAction)
        {
            _name = viewAction.Name;
            _sequence = viewAction.Sequence;
            ExecutionMode = viewAction.ExecutionMode;
            Image24x24 = viewAction.Image24x24;
        }
    }
    #endregion

    #region ActionBase: Actions (i.e. DoProduce)
    /// <summary>
    /// Action base represents an action
    /// an action may have conditions connected to it.
    /// it has callbacks which should be implemented by the
    /// user to provide the neccessary functionality
    /// </summary>
    public class ActionBase
    {
        #region --- Fields ---
        protected Guid _elementID;
        protected StateManagerBase _stateManager;
        protected Guid _actionID;
        protected string _name;
        #endregion

        #region --------==  Public  ==--------

        #region --- Delegates and Callbacks ---
        /// <summary>
        /// A false return from ActionCallback makes DoAction apply the reverse conditions and return false.
        /// </summary>
        public delegate bool ActionCallbackEventHandler(object context, ActionEventArgs param);

        public virtual event ActionCallbackEventHandler ActionCallback;
        public virtual event ActionCallbackEventHandler ActionResetCallback;

        #endregion

        #region --- Properties ---

        /// <summary>
        /// ElementID
        /// </summary>
        public virtual Guid ElementID
        {
            get { return _elementID; }
        }

        /// <summary>
        /// ActionID
        /// </summary>
        public virtual Guid ActionID
        {
            get { return _actionID; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                // A null _name passes this test, so the name is read from the general attributes
                // on every call. This stops only once _name has become empty.
                if (_name != string.Empty)
                {
                    CAttribGeneral att = _stateManager.Database.GetAttribGeneral(_actionID);
                    if (att != null)
                        _name = att.Name;
                }
                return _name;
            }
        }
        #endregion

        #region --- Methods ---

        protected ActionBase()
        {
        }

        public ActionBase(Guid elementID, Guid actionID, StateManagerBase stateMan)
            : this()
        {
            _elementID = elementID;
            _actionID = actionID;
            _stateManager = stateMan;
        }

        /// <summary>
        ///  Invokes action and runs ON_ACTION_SET and ON_ACTION_RESET Conditions
        /// </summary>
        protected virtual void ConditionsOnAction()
        {
            //setting elementCondition
            foreach (Guid cId in _stateManager.ActionsConditions[_actionID][ActionConditionTypes.ON_ACTION_SET])
                _stateManager.SetElementCondition(_elementID, cId);

            //resetting elementCondition
            foreach (Guid cId in _stateManager.ActionsConditions[_actionID][ActionConditionTypes.ON_ACTION_RESET])
                _stateManager.ResetElementCondition(_elementID, cId);
        }

        /// <summary>
        /// Invokes action and runs ON_REVERSE_ACTION_SET and ON_REVERSE_ACTION_RESET Conditions
        /// </summary>
        protected virtual void ConditionsOnReverseAction()
        {
            //setting elementCondition
            foreach (Guid cId in _stateManager.ActionsConditions[_actionID][ActionConditionTypes.ON_REVERSE_ACTION_SET])
                _stateManager.SetElementCondition(_elementID, cId);

            //reseting elementCondition
            foreach (Guid cId in _stateManager.ActionsConditions[_actionID][ActionConditionTypes.ON_REVERSE_ACTION_RESET])
                _stateManager.ResetElementCondition(_elementID, cId);
        }

        /// <summary>
        /// wather the action possible
        /// using stateManager to check action condition state
        /// checks if this action was bound to SFunction true/false
        /// </summary>
        /// <returns></returns>
        public virtual bool ActionPossible()
        {
            return _stateManager.ActionPossible(this);
        }

        /// <summary>
        /// MissingConditions: for every Condition to be fullfilled for this action
        /// list of element missing conditions. ATTENTION: Elements could be empty in case when 
        /// Condition type is not suitable to attatch to element, for instance for every-Table
        /// </summary>
        /// <returns> </returns>
        public Dictionary<Guid, int> MissingConditions()
        {
            return _stateManager.MissingConditions(this);
        }

        /// <summary>
        /// DoAction
        /// </summary>
        /// <returns></returns>
        public virtual bool DoAction()
        {
            // Order: check ActionPossible, apply the ON_ACTION_SET and ON_ACTION_RESET conditions,
            // save them, recompute the element status, then call back. If the callback rejects,
            // the reverse conditions are applied.
            bool ok = true;

            // Returns before anything changes, so a refused action leaves the conditions
            // untouched.
            if (!ActionPossible())
                return false;
            ConditionsOnAction();

            _stateManager.SaveElementConditions(_elementID);
            _stateManager.ElementStatusFromConditions(_elementID);

            //callback user
            if (ActionCallback != null)
                if (!ActionCallback(this, new ActionEventArgs(_elementID, _actionID)))
                {
                    // The reverse conditions are applied without checking ActionPossible again
                    // against the conditions just applied. DoAction returns false.
                    ReverseAction();
                    return false;
                }

            return ok;
        }

        /// <summary>
        /// ResetAction
        /// </summary>
        /// <returns></returns>
        public virtual bool ResetAction()
        {
            bool result = true;

            if (!_stateManager.ActionPossible(this))
                return false;

            ReverseAction();

            return result;
        }

        private void ReverseAction()
        {
            // The reset callback runs before the reverse conditions are applied, and its return
            // value is ignored.
            if (ActionResetCallback != null)
                ActionResetCallback(this, new ActionEventArgs(_elementID, _actionID));

            ConditionsOnReverseAction();

            _stateManager.SaveElementConditions(_elementID);
            _stateManager.ElementStatusFromConditions(_elementID);
        }
        #endregion

        #endregion
    }
    #endregion

    #region Condition - for state management

    public class Condition
    {
        #region fields
        public Guid _conditionID;

        /// <summary>
        /// Marks whether this condition can be initialised manually.
        /// </summary>
        public bool _manual;      //if this condition can be initialised manually

        public string _name = "";  //optional readable name
        public int _sequence;
        #endregion

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="cID"></param>
        /// <param name="name"></param>
        /// <param name="sequence"></param>
        /// <param name="manual">  true if this condition can be initialised manually</param>
        public Condition(Guid cID, string name, int sequence, bool manual = false)
        {
            this._conditionID = cID;
            this._name = name;
            this._sequence = sequence;
            this._manual = manual;
        }
    }
    #endregion

    #region SFunctionArgs - arguments for SFunction callbacks
    public class SFunctionEventArgs
    {
        public Guid _elementID;
        public Guid _sFunctionID;
        public SFunctionEventArgs(Guid elementID, Guid functionID)
        {
            _elementID = elementID;
            _sFunctionID = functionID;
        }
    }
    #endregion

    #region SFunctionBase: pseudo-actions or as we call SFunctions

    /// <summary>
    /// SFunction represents a pseudo action I.E. a function like block-selection etc. which could be 
    /// bound to an action or execute something on its own.
    /// has callbacks which should be implemented by the
    /// user to provide the neccessary functionality
    /// </summary>
    public abstract class SFunctionBase<T> where T : ActionBase
    {
        #region --------== Fields ==--------
        /// <summary>
        /// Null unless SFunctionBindings holds a non-empty entry for this SFunction's id.
        /// </summary>
        protected T _boundAction;
        protected Guid _id;
        protected Guid _elementID;
        protected StateManagerBase _stateManager;
        protected string _name;
        #endregion

        #region --------== Properties ==--------
        public string Name
        {
            get
            {
                if (_name != string.Empty)
                {
                    CAttribGeneral att = _stateManager.Database.GetAttribGeneral(_id);
                    if (att != null)
                        _name = att.Name;
                }
                return _name;
            }
        }
        #endregion

        #region --------== Public ==--------

        #region  ---- Delegates and Callbacks ----
        public delegate bool SFunctionCallbackEventHandler(object context, SFunctionEventArgs param);

        //the required callback
        public event SFunctionCallbackEventHandler SFunctionCallback;
        #endregion

        #region ---- ctor ----

        public SFunctionBase(Guid elementID, Guid sFunctionID, StateManagerBase statMan, T boundedAction)
        {
            this._stateManager = statMan;
            this._id = sFunctionID;
            this._elementID = elementID;

            // The passed action is kept only when the binding exists and is not Guid.Empty.
            // Otherwise HasAction is false.
            if (_stateManager.SFunctionBindings.ContainsKey(sFunctionID))
                if (_stateManager.SFunctionBindings[sFunctionID] != Guid.Empty)
                    this._boundAction = boundedAction;
        }

        #endregion

        #region  ---- methods ----

        /// <summary>
        /// RunSFunction - may execute the bounded action if the callback executed ok
        /// </summary>
        /// <returns></returns>
        public virtual SFunctionError RunSFunction()
        {
            // With no subscriber on SFunctionCallback, nothing runs and sfErrOK is returned. The
            // bound action is checked before the callback, so the callback only runs while the
            // action is possible.
            SFunctionError returnErr = SFunctionError.sfErrOK;

            if (_boundAction != null)
                if (!_boundAction.ActionPossible())
                    return SFunctionError.sfErrActionNotPossible;

            try
            {
                //callback
                if (SFunctionCallback != null)
                {
                    bool callbackResult = SFunctionCallback(this, new SFunctionEventArgs(_elementID, _id));

                    //if callback ok -> do action if any bound
                    if (callbackResult)
                    {
                        if (_boundAction == null)
                            return SFunctionError.sfErrNoActionBound;

                        // DoAction and the condition save share one transaction. If DoAction
                        // returns false, the transaction is aborted and an error is returned.
                        _stateManager.Database.BeginTransaction();

                        if (!_boundAction.DoAction())
                        {
                            _stateManager.Database.Abort();
                            return SFunctionError.sfErrActionNotPossible;
                        }
                        _stateManager.SaveElementConditions(_elementID);

                        _stateManager.Database.Commit();
                    }
                    else  //if callback failed -> do nothing
                        returnErr = SFunctionError.sfErrCallbackFailed;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one thrown by the callback, shows its message and
                // triggers Abort. The returned code changes only when Abort itself throws.
                System.Windows.Forms.MessageBox.Show(exc.Message);
                try
                {
                    this._stateManager.Database.Abort();
                }
                catch (Exception exc2)
                {
                    returnErr = SFunctionError.sfErrDbCannotRollback;
                    System.Windows.Forms.MessageBox.Show("Cannot rollback transaction" + exc2.Message);
                }
            }

            return returnErr;
        }

        /// <summary>
        /// Wather the function possible
        /// using stateManager to check action condition state
        /// checks if this action was bound to SFunction true/false
        /// </summary>
        /// <returns></returns>
        public virtual bool SFunctionPossible()
        {
            // False when no action is bound.
            return _boundAction != null && _boundAction.ActionPossible();
        }

        /// <summary>
        /// wather the action bound to this SFunction represents existing action
        /// </summary>
        /// <returns></returns>
        public virtual bool HasAction
        {
            get
            {
                return _boundAction != null;
            }
        }

        /// <summary>
        /// if such action exists returns its name else , SFunction has empty name
        /// </summary>
        /// <returns></returns>
        public virtual string BoundActionName
        {
            get
            {
                if (HasAction == false)
                    return "";
                return _boundAction.Name;
            }
        }
        #endregion
        #endregion
    }
    #endregion

    #region State
    public class State
    {
        public Guid _stateID;
        public int _priority;
        public double _weightFactor;
        public eSetStateMode _setStateMode;
        public string _name;

        #region Ctor
        public State(CState state)
        {
            _stateID = state.ObjectID;
            // _priority is taken from CState.State. _weightFactor and _setStateMode keep their
            // default values.
            _priority = state.State;
            _name = state.Name;
        }
        public State()
        {
        }
        #endregion
        #region equals
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            State lhs = obj as State;
            if (lhs == null)
                return false;
            // Equality uses only the state id and the weight factor. Name, priority and mode are
            // ignored.
            return lhs._stateID.Equals(_stateID) && lhs._weightFactor == _weightFactor;
        }
        public static bool operator ==(State l, State r)
        {
            // If both are null, return true.
            if (((object)l == null) && ((object)r == null))
                return true;

            // If one is null, but not both, return false.
            if (((object)l == null) || ((object)r == null))
                return false;

            return l.Equals(r);
        }
        public static bool operator !=(State l, State r)
        {
            return !(l == r);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
    #endregion
    #endregion

    #region --------== StateManagerExtensions  ==--------

    public static class StateManagerExtensions
    {
        /// <summary>
        /// check wether all items of left are contained in right
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool IncludedIn(this List<Guid> left, List<Guid> right)
        {
            // An empty left list is always included. Duplicates in left are each checked against
            // right.
            bool result = true;
            foreach (Guid idLeft in left)
                if (!right.Contains(idLeft))
                    return false;
            return result;
        }
        /// <summary>
        /// check wether lists are equal
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool Equal(this List<Guid> left, List<Guid> right)
        {
            // Compares the counts, then containment, ignoring order. With duplicates, {A, A}
            // counts as equal to {A, B}.
            if (left.Count != right.Count)
                return false;
            return left.IncludedIn(right);
        }
        /// <summary>
        /// Contains uses Equals, so for State the test compares the id and the weight factor.
        /// </summary>
        public static void AddOnce<T>(this List<T> list, T id)
        {
            if (!list.Contains(id))
                list.Add(id);
        }
        /// <summary>
        /// helper: return a first List of Guids wich satisfy predicat
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static List<Guid> FindByState(this Dictionary<State, List<Guid>> dictionary, Predicate<State> criteria)
        {
            // Returns the first key that matches, in dictionary enumeration order, or null when
            // none match. The list returned is the stored instance, so changing it changes the
            // dictionary entry.
            foreach (State s in dictionary.Keys)
                if (criteria(s))
                    return dictionary[s];
            return null;
        }
    }
    #endregion
}
