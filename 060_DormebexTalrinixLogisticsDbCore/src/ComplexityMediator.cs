/*
 * Catalog mediator for the complexity entries of one mandant. It loads them into the base class's
 * TablesEx and creates blank or copied entries in memory. In SaveObjects it creates a CObject and
 * a Mandant-Object relation for each new entry before updating that entry's attribute rows. IDs
 * queued in DeleteObjects are marked invalid and their complexity instances are deleted. Items are
 * listed in order of their Sequence attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ComplexityMediator : BaseObjectMediatorForMandant
    {
        public ComplexityMediator(CDatabase Database, Guid mandantID)
            : base(Database, mandantID)
        {
            var complexitySet = m_Database.GetViewComplexitySet(mandantID);
            InitDictionaries(complexitySet.Count);
            for (int ii = 0; ii < complexitySet.Count; ii++)
            {
                CViewComplexity newTable = complexitySet[ii];
                AddValue(newTable);
            }
        }

        /// <summary>
        /// The name is the given text, a space and the number from FindNewNameNr. No Sequence is
        /// set here, unlike in AddNewCopiedValue.
        /// </summary>
        public override ICatalogItem AddNewValue(string name, int type)
        {
            CViewComplexity complexity = new CViewComplexity(m_Database, Guid.NewGuid());
            complexity.Name = name + " " + FindNewNameNr(String.Empty).ToString();
            complexity.Description = "";
            complexity.IsNewTable = true;
            complexity.MandantID = MandantID;
            complexity.UserID = m_Database.Session.CurrentUser.ObjectID;
            complexity.AppID = m_Database.Session.CurrentAppID;
            AddValue(complexity);
            return complexity;
        }

        /// <summary>
        /// Rejects any item that is not a CViewComplexity with ArgumentOutOfRangeException. The
        /// copy keeps the original's description and Sequence, so it ties with the original in
        /// GetSortedItems.
        /// </summary>
        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            if (!(tableEx is CViewComplexity))
                throw new ArgumentOutOfRangeException();

            CViewComplexity original = (CViewComplexity) tableEx;
            CViewComplexity complexity = new CViewComplexity(m_Database, Guid.NewGuid());
            complexity.Name = SetNextNameNr(original.Name);
            complexity.Description = original.Description;
            complexity.IsNewTable = true;
            complexity.MandantID = MandantID;
            complexity.UserID = m_Database.Session.CurrentUser.ObjectID;
            complexity.AppID = m_Database.Session.CurrentAppID;
            complexity.Sequence = original.AttribComplexity.Sequence;
            AddValue(complexity);
            return complexity;
        }

        public override void RemoveValue(Guid objectID)
        {
            TablesEx.Remove(objectID);
        }

        /// <summary>
        /// Entries are keyed by their ObjectID.
        /// </summary>
        private void AddValue(CViewComplexity tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override CAttribComplexity GetAttribComplexity(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                return tableEx.AttribComplexity;
            }

            return null;
        }

        public override void SetAttribComplexity(Guid objectID, CAttribComplexity Complexity)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribComplexity = Complexity;
            }
        }

        public override String GetIconID(Guid TypeID)
        {
            return "IconComplexity";
        }

        /// <summary>
        /// The CObject and relation are written before the attribute rows, and IsNewTable is
        /// cleared so that a repeated call does not create them twice. The relation links this
        /// mediator's MandantID to the new object.
        /// </summary>
        public override void SaveObjects(string objectName)
        {
            foreach (CViewComplexity complexity in TablesEx.Values)
            {
                if (complexity.IsNewTable)
                {
                    CObject obj = new CObject(m_Database, complexity.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    complexity.IsNewTable = false;
                    // reset UserGuid and AppGuid
                    complexity.UserID = Guid.Empty;
                    complexity.AppID = Guid.Empty;

                    var relation = new CRelation(m_Database, MandantID, obj.ObjectID, "Mandant-Object");
                    relation.Update();
                }
                complexity.AttribGeneral.Update();
                complexity.AttribComplexity.Update();
            }

            // Deletion is soft: the general attribute is flagged invalid, and only then are the
            // linked complexity instances deleted. An ID without a general attribute keeps its
            // instances. DeleteObjects is emptied afterwards.
            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                    DeleteComplexityInstances(objectID);
                }
            }
            DeleteObjects.Clear();
        }

        /// <summary>
        /// Follows the Complexity-ComplexityInstance relations from the complexity and deletes each
        /// related instance by its RelationObjectID; a null or empty relation set does nothing.
        /// </summary>
        private void DeleteComplexityInstances(Guid complexityID)
        {
            CRelationSet rSet = m_Database.GetRelationSet(complexityID, "Complexity-ComplexityInstance");
            if (rSet == null || rSet.Count == 0)
                return;
            for(int ii = 0; ii < rSet.Count; ii++)
            {

                var complexityInstanceID = rSet[ii].RelationObjectID;
                m_Database.DeleteComplexityInstance(complexityInstanceID);
            }

        }

        /// <summary>
        /// Entries with equal Sequence values keep their enumeration order, since OrderBy is a
        /// stable sort.
        /// </summary>
        public override List<ICatalogItem> GetSortedItems()
        {
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(complexity => complexity.AttribComplexity.Sequence).Select(complexity => (ICatalogItem) complexity).ToList();
        }

        /// <summary>
        /// Deletion is offered for any ID whenever the mediator is not locked; objectID itself is
        /// not checked.
        /// </summary>
        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            return !Locked();
        }
    }
}
