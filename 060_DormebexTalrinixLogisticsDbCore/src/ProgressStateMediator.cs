/*
 * Holds the progress states of one mandant in memory and writes them back on SaveObjects. At
 * construction they are loaded from the progress state view set. New and copied entries go into
 * TablesEx marked IsNewTable. SaveObjects creates the object row and 'Mandant-Object' relation for
 * each new entry, updates attributes for every entry, and flags queued deletions invalid.
 * GetSortedItems orders states by their Sequence attribute.
 */
using System;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ProgressStateMediator : BaseObjectMediatorForMandant
    {
        public ProgressStateMediator(CDatabase database, Guid mandantID) :
            base(database, mandantID)
        {
            CviewProgressStateSet progressStates = m_Database.GetViewProgressStateSet(mandantID);
            // Called with the row count before AddValue fills TablesEx.
            InitDictionaries(progressStates.Count);
            for (int i = 0; i < progressStates.Count; i++)
            {
                AddValue(progressStates[i]);
            }
        }

        public void AddValue(CDbTableEx tableEx)
        {
            // No duplicate check is made here, so what a repeated ObjectID does depends on
            // TablesEx.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CviewProgressState tableEx = new CviewProgressState(m_Database, Guid.NewGuid());
            tableEx.Name = name + " " + this.FindNewNameNr(string.Empty).ToString();
            tableEx.Description = "";
            tableEx.IsNewTable = true;
            // Sequence 0 places a new state among the first in GetSortedItems; for example, states
            // at 1 and 2 plus a new one at 0 sort as new, 1, 2.
            tableEx.AttribProgressState.Sequence = 0;
            tableEx.MandantID = MandantID;
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;
            AddValue(tableEx);

            return tableEx;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // A direct cast, so any other item type throws InvalidCastException.
            CviewProgressState progresState = (CviewProgressState)tableEx;

            CviewProgressState newTableEx = new CviewProgressState(m_Database, Guid.NewGuid());
            newTableEx.Name = SetNextNameNr(progresState.Name);
            newTableEx.Description = progresState.Description;
            newTableEx.IsNewTable = true;
            newTableEx.MandantID = MandantID;
            // Copying Sequence places the copy next to its source in the sorted list.
            newTableEx.AttribProgressState.Sequence = progresState.AttribProgressState.Sequence;
            newTableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTableEx.AppID = m_Database.Session.CurrentAppID;
            AddValue(newTableEx);

            return newTableEx;
        }

        public override void SaveObjects(string objectName)
        {
            CObject objectDB;
            CRelation relationMandant;
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    objectDB = new CObject(m_Database, tableEx.ObjectID);
                    objectDB.ObjectName = objectName;
                    objectDB.Update();

                    tableEx.IsNewTable = false;
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;

                    // Only new entries get this relation, so it is written once per object.
                    relationMandant = new CRelation(m_Database, MandantID, objectDB.ObjectID, "Mandant-Object");
                    relationMandant.Update();
                }
                // Attributes of every entry are written, so edits to loaded states are saved too.
                tableEx.AttribGeneral.Update();
                tableEx.AttribProgressState.Update();
            }

            CAttribGeneral attrib;
            foreach (Guid objectID in DeleteObjects)
            {
                attrib = m_Database.GetAttribGeneral(objectID);
                if (attrib != null)
                {
                    // Deletion only flags the object invalid; IDs with no general attribute are
                    // skipped.
                    attrib.IsObjectValid = false;
                    attrib.Update();
                }
            }
            // Cleared so that a later save does not process the same IDs again.
            DeleteObjects.Clear();
        }

        public override CAttribProgressState GetAttribProgressState(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                return tableEx.AttribProgressState;
            }
            else return null;
        }

        public override void RemoveValue(Guid objectID)
        {
            // Removes the entry from memory only.
            TablesEx.Remove(objectID);
        }

        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            return true;
        }

        public override bool UIAllowCopyCommand(Guid objectID)
        {

            return true;

        }

        /// <summary>
        /// OrderBy is stable, so states with equal Sequence keep their TablesEx order.
        /// </summary>
        public override List<ICatalogItem> GetSortedItems()
        {
            //In dieser Liste wollen wir die ihrer Stellung nach geordneten Bedingungen anzeigen
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(cond => cond.AttribProgressState.Sequence).Select(cond => cond as ICatalogItem).ToList();
        }

        public override string GetIconID(Guid TypeID)
        {
            return "IconProgressState";
        }

    }

}
