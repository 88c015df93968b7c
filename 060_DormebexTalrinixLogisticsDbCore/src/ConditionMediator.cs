/*
 * Holds one mandant's valid conditions in memory, keyed by object ID, and writes changes back to
 * the database. The constructor loads and filters the stored conditions, and the add methods
 * create new or copied conditions flagged as new. SaveObjects then persists new ones with an
 * object record and a mandant relation, updates the attributes of every held condition, and marks
 * queued deletions invalid. Display order comes from each condition's sequence value.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ConditionMediator : BaseObjectMediatorForMandant
    {
        /// <summary>
        /// Set only by SaveObjects: true when its latest run found queued deletions, even if none
        /// of them had an attribute record.
        /// </summary>
        bool _conditionDeleted = false;
        public bool ConditionDeleted
        {
            get { return _conditionDeleted; }
        }

        #region Constructors
        public ConditionMediator(CDatabase database, Guid mandantID) : base(database, mandantID)
        {
            var conditions = m_Database.GetConditions(mandantID);

            InitDictionaries(conditions.Count);

            for (int i = 0; i < conditions.Count; i++)
            {
                var condition = conditions[i];
                // Conditions marked invalid are skipped, which is how deletions done by
                // SaveObjects stay hidden on the next load.
                if (condition.IsObjectValid)
                    AddValue(condition);
            }
        }
        #endregion Constructors

        #region Builders
        public void AddValue(CDbTableEx tableEx)
        { 
            this.TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            var newCondition = new CViewCondition(m_Database, Guid.NewGuid());
            // The base name gets a space and a number appended, e.g. "Condition" with number 3
            // becomes "Condition 3".
            newCondition.Name = name + " " + FindNewNameNr(string.Empty).ToString();
            newCondition.Description = "";
            // The new flag tells SaveObjects to create the object record and mandant relation for
            // this condition.
            newCondition.IsNewTable = true;
            newCondition.AttribCondition.SetMode = eSetStateMode.Manual; // don't evaluate it on save
            newCondition.MandantID = this.MandantID;
            // User and application IDs are set only while unsaved; SaveObjects resets them to
            // Guid.Empty once the condition is persisted.
            newCondition.UserID = m_Database.Session.CurrentUser.ObjectID;
            newCondition.AppID = m_Database.Session.CurrentAppID;


            AddValue(newCondition);
            return newCondition;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            var condition = (CViewCondition)tableEx;
            var newCondition = new CViewCondition(m_Database, Guid.NewGuid());
            newCondition.Name = SetNextNameNr(condition.Name);
            newCondition.Description = condition.Description;
            newCondition.IsNewTable = true;
            newCondition.AttribCondition.SetMode = eSetStateMode.Manual; // don't evaluate it on save
            newCondition.MandantID = this.MandantID;
            // The copy takes the source's sequence, so it gets the same sort key in
            // GetSortedItems.
            newCondition.AttribCondition.Sequence = condition.AttribCondition.Sequence;
            newCondition.UserID = m_Database.Session.CurrentUser.ObjectID;
            newCondition.AppID = m_Database.Session.CurrentAppID;

            AddValue(newCondition);
            return newCondition;
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CDbTableEx condition in TablesEx.Values)
            {
                if (condition.IsNewTable)
                {
                    // New conditions first get an object record named by objectName, then a
                    // relation linking them to this mandant.
                    var oc = new CObject(m_Database, condition.ObjectID);
                    oc.ObjectName = objectName;
                    oc.Update();
                    condition.IsNewTable = false;
                    condition.UserID = Guid.Empty;
                    condition.AppID = Guid.Empty;

                    var r = new CRelation(m_Database, this.MandantID, oc.ObjectID, "Mandant-Object");
                    r.Update();
                }

                // Attributes are written for every held condition, not only new or changed ones.
                condition.AttribGeneral.Update();
                condition.AttribCondition.Update();
            }

            // Computed before the list is cleared below, so the flag reflects this save's
            // deletions.
            _conditionDeleted = this.DeleteObjects.Count > 0;
            foreach (Guid guid in this.DeleteObjects)
            {
                // Deletion is soft: the general attribute is marked invalid, and IDs with no
                // attribute record are skipped.
                CAttribGeneral attrib = m_Database.GetAttribGeneral(guid);
                if (attrib != null)
                {
                    attrib.IsObjectValid = false;
                    attrib.Update();
                }
            }
            // Cleared so the next save does not process the same deletions again.
            this.DeleteObjects.Clear();
        }
        #endregion Builders

        #region GetDelete
        public override void RemoveValue(Guid objectID)
        {
            // Drops the entry from memory only; nothing is queued for deletion here.
            this.TablesEx.Remove(objectID);
        }
        #endregion GetDelete

        #region Logistics
        public override CAttribCondition GetAttribCondition(Guid objectID)
        {
            CDbTableEx condition = null;
            if (TablesEx.TryGetValue(objectID, out condition))
            {
                return condition.AttribCondition;
            }

            // Null when the ID is not held by this mediator.
            return null;
        }
        
        public override void SetAttribCondition(Guid objectID, CAttribCondition condition)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                // Unknown IDs are ignored without error.
                tableEx.AttribCondition = condition;
            }
        }

        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            // Deletion depends only on the mandant lock; objectID is not consulted.
            bool lockedMandant = Locked();
            bool allow = !lockedMandant;
            return allow;
        }

        public override bool UIAllowCopyCommand(Guid objectID)
        {
            return true;
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Orders by ascending sequence.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(cond => { return cond.AttribCondition.Sequence; }).Select(cond => { return (ICatalogItem)cond; }).ToList();
        }
        #endregion Logistics
    }
}
