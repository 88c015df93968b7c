/*
 * Holds the project statuses of one mandant in memory and writes them back on SaveObjects. The
 * constructor loads the status view set for the mandant into TablesEx through AddValue.
 * AddNewValue and AddNewCopiedValue add entries marked IsNewTable. SaveObjects creates the object
 * row and 'Mandant-Object' relation for new entries, updates the general and status attributes of
 * every entry, and flags the IDs in DeleteObjects invalid. GetSortedItems orders statuses by their
 * Sequence attribute.
 */
using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ProjectStatusMediator : BaseObjectMediatorForMandant
    {
        public ProjectStatusMediator(CDatabase Database, Guid mandantID) :
            base(Database, mandantID)
        {
            CViewProjectStatusSet projectStatuses = m_Database.GetViewProjectStatusSet(mandantID);
            // Called with the row count before the loop adds each status.
            InitDictionaries(projectStatuses.Count);
            for (int i = 0; i < projectStatuses.Count; i++)
            {
                CViewProjectStatus projectStatusEx = projectStatuses[i];
                AddValue(projectStatusEx);
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CViewProjectStatus tableEx = new CViewProjectStatus(m_Database, Guid.NewGuid());
            // For example, name "Status" with FindNewNameNr returning 2 yields "Status 2"; unlike
            // a copy, no Sequence is set here.
            tableEx.Name = name + " " + this.FindNewNameNr(string.Empty).ToString();
            tableEx.Description = "";
            tableEx.IsNewTable = true;
            tableEx.MandantID = MandantID;
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;

            AddValue(tableEx);

            return tableEx;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            if (tableEx is CViewProjectStatus)
            {
                CViewProjectStatus projectStatus = (CViewProjectStatus)tableEx;

                CViewProjectStatus newTableEx = new CViewProjectStatus(m_Database, Guid.NewGuid());
                // The copy gets a fresh ID and its own numbered name.
                newTableEx.Name = SetNextNameNr(projectStatus.Name);
                newTableEx.Description = projectStatus.Description;
                newTableEx.IsNewTable = true;
                newTableEx.MandantID = MandantID;
                newTableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
                newTableEx.AppID = m_Database.Session.CurrentAppID;
                // Sequence and LoadGraph are read from the source's AttribProjectStatus and set on
                // the copy, so the copy sorts beside its source.
                newTableEx.Sequence = projectStatus.AttribProjectStatus.Sequence;
                newTableEx.LoadGraph = projectStatus.AttribProjectStatus.LoadGraph;

                AddValue(newTableEx);

                return newTableEx;
            }
            else
            {
                // Items of any other type are rejected.
                throw new ArgumentOutOfRangeException();
            }
        }

        public override void RemoveValue(Guid objectID)
        {
            // Removes the entry from memory only.
            TablesEx.Remove(objectID);
        }

        private void AddValue(CViewProjectStatus tableEx)
        {
            // Every entry passes through here, so TablesEx holds only CViewProjectStatus, which
            // the cast in SaveObjects relies on.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override CAttribProjectStatus GetAttribProjectStatus(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                // Unknown IDs give null, and SetAttribProjectStatus ignores them.
                return tableEx.AttribProjectStatus;
            }
            else return null;
        }

        public override void SetAttribProjectStatus(Guid objectID, CAttribProjectStatus projectStatus)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribProjectStatus = projectStatus;
            }
        }

        public override string GetIconID(Guid TypeID)
        {
            return "IconProjectStatus";
        }

        public override void SaveObjects(string objectName)
        {
            CObject objectDB;
            CRelation relationMandant;

            // The foreach casts each entry to CViewProjectStatus.
            foreach (CViewProjectStatus tableEx in TablesEx.Values)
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
                // Both attribute rows are written for every entry, whether new or loaded.
                tableEx.AttribGeneral.Update();
                tableEx.AttribProjectStatus.Update();
            }

            CAttribGeneral attrib;
            foreach (Guid objectID in DeleteObjects)
            {
                attrib = m_Database.GetAttribGeneral(objectID);
                if (attrib != null)
                {
                    // Soft delete: the object stays but is flagged invalid; IDs without a general
                    // attribute are skipped.
                    attrib.IsObjectValid = false;
                    attrib.Update();
                }
            }
            // Cleared so that later saves do not repeat these IDs.
            DeleteObjects.Clear();
        }



        /// <summary>
        /// OrderBy is stable, so statuses with the same Sequence keep their TablesEx order.
        /// </summary>
        public override List<ICatalogItem> GetSortedItems()
        {
            //In dieser Liste wollen wir die ihrer Stellung nach geordneten Bedingungen anzeigen
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.AttribProjectStatus.Sequence).Select(de => de as ICatalogItem).ToList();
        }

        public override bool UIAllowDeleteCommand(Guid objectID)
        {

            // Deletion is allowed for any ID while the mediator is not locked.
            return !Locked();
        }
    }

}
