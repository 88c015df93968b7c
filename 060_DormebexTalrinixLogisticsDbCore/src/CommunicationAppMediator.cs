/*
 * Catalog mediator for the communication apps of one mandant: it loads them into the base class's
 * TablesEx, creates blank or copied entries, and persists them in SaveObjects. New entries carry a
 * fresh ObjectID, the current user and app IDs, and IsNewTable set. SaveObjects creates their
 * CObject, clears those IDs and updates the attribute rows. It then marks every ID in
 * DeleteObjects invalid instead of removing rows. GetFilteredItems returns only entries that name
 * both a server and a database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CommunicationAppMediator : BaseObjectMediatorForMandant
    {
        public CommunicationAppMediator(CDatabase Database, Guid mandantID)
            : base(Database, mandantID)
        {
            CViewCommunicationAppSet tableSet = m_Database.GetViewCommunicationAppSet(mandantID);
            InitDictionaries(tableSet.Count);

            for (int ii = 0; ii < tableSet.Count; ii++)
            {
                CViewCommunicationApp newTable = (CViewCommunicationApp) tableSet[ii];
                AddValue(newTable);
            }
        }

        /// <summary>
        /// Builds a default entry that points at the current database's server and database, with
        /// table Communication, trusted authentication, a start of now and an end ten years after
        /// today. The name is the given text, a space and the number from FindNewNameNr; for
        /// example, "App" with a returned 3 gives "App 3".
        /// </summary>
        public override ICatalogItem AddNewValue(string name, int type)
        {
            CViewCommunicationApp newTable = new CViewCommunicationApp(m_Database, Guid.NewGuid());
            newTable.Name = name + " " + FindNewNameNr(String.Empty).ToString();
            newTable.Description = "";
            newTable.IsNewTable = true;
            newTable.CommunicationID = -1; // Communication.dbo.tabCommunication.CommunicationID
            newTable.InternBitID = 0;
            newTable.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTable.AppID = m_Database.Session.CurrentAppID;
            newTable.MandantID = MandantID;

            // Communication.dbo.tabCommunication
            newTable.CommunicationServer = m_Database.ServerName; // Communication.dbo.tabCommunication.Server
            newTable.CommunicationDatabase = m_Database.DatabaseName; // Communication.dbo.tabCommunication.Database
            newTable.CommunicationTable = "Communication"; // Communication.dbo.tabCommunication.TableName
            newTable.CommunicationTrusted = true; // Communication.dbo.tabCommunication.Authtype
                      
            newTable.Type = 0; // Communication.dbo.tabCommunication.Type
            newTable.Path = " "; // Communication.dbo.tabCommunication.Path
            newTable.StartDate = DateTime.Now; // Communication.dbo.tabCommunication.StartDate
            newTable.EndDate = DateTime.Today.AddYears(10); // Communication.dbo.tabCommunication.EndDate
            newTable.RepeatUnit = 0; // Communication.dbo.tabCommunication.RepeatUnit
            newTable.RepeatValue = 1.0; // Communication.dbo.tabCommunication.RepeatValue

            AddValue(newTable);
            return newTable;
        }

        /// <summary>
        /// Copies every connection setting from tableEx, including account, password, type, path
        /// and schedule. It takes a fresh ObjectID, the current user and app, and this mediator's
        /// MandantID, so a copy of another mandant's entry lands in this one. A tableEx that is not
        /// a CViewCommunicationApp throws InvalidCastException.
        /// </summary>
        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            CViewCommunicationApp newTable =  new CViewCommunicationApp(m_Database, Guid.NewGuid());
            newTable.Name = SetNextNameNr(((CViewCommunicationApp) tableEx).Name);
			newTable.Description = ((CViewCommunicationApp)tableEx).Description;
            newTable.IsNewTable = true;
            newTable.CommunicationID = ((CViewCommunicationApp) tableEx).CommunicationID;
            newTable.InternBitID = ((CViewCommunicationApp) tableEx).InternBitID;
            newTable.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTable.AppID = m_Database.Session.CurrentAppID;
            newTable.MandantID = MandantID;

            // Communication.dbo.tabCommunication
            newTable.CommunicationServer = ((CViewCommunicationApp) tableEx).CommunicationServer;
            newTable.CommunicationDatabase = ((CViewCommunicationApp) tableEx).CommunicationDatabase;
            newTable.CommunicationTable = ((CViewCommunicationApp) tableEx).CommunicationTable;
            newTable.CommunicationTrusted = ((CViewCommunicationApp) tableEx).CommunicationTrusted;
            newTable.CommunicationAccount = ((CViewCommunicationApp) tableEx).CommunicationAccount;
            newTable.CommunicationPassword = ((CViewCommunicationApp) tableEx).CommunicationPassword;
            
            newTable.Type = ((CViewCommunicationApp) tableEx).Type;
            newTable.Path = ((CViewCommunicationApp) tableEx).Path;
            newTable.StartDate = ((CViewCommunicationApp) tableEx).StartDate;
            newTable.RepeatUnit = ((CViewCommunicationApp) tableEx).RepeatUnit;
            newTable.RepeatValue = ((CViewCommunicationApp) tableEx).RepeatValue;
            newTable.EndDate = ((CViewCommunicationApp) tableEx).EndDate;

            AddValue(newTable);
            return newTable;
        }

        /// <summary>
        /// Only drops the entry from TablesEx; nothing is written to the database here.
        /// </summary>
        public override void RemoveValue(Guid objectID)
        {
            TablesEx.Remove(objectID);
        }

        public void AddValue(CViewCommunicationApp tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        /// <summary>
        /// Returns null for an ID not held in TablesEx.
        /// </summary>
        public override CAttribCommunicationApp GetAttribCommunicationApp(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                return tableEx.AttribCommunicationApp;
            }

            return null;
        }

        /// <summary>
        /// Unknown IDs are ignored without error.
        /// </summary>
        public override void SetAttribCommunicationApp(Guid objectID, CAttribCommunicationApp commApp)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribCommunicationApp = commApp;
            }
        }

        /// <summary>
        /// Every type shares the same icon; TypeID is not used.
        /// </summary>
        public override String GetIconID(Guid TypeID)
        {
            return "IconCompany";
        }

        /// <summary>
        /// Every value in TablesEx must be a CViewCommunicationApp, because the foreach casts each
        /// one. objectName becomes the name of each newly created CObject.
        /// </summary>
        public override void SaveObjects(string objectName)
        {
            foreach (CViewCommunicationApp newTable in TablesEx.Values)
            {
                if (newTable.IsNewTable)
                {
                    CObject obj = new CObject(m_Database, newTable.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    newTable.IsNewTable = false;
                    // reset UserGuid and AppGuid
                    newTable.UserID = Guid.Empty;
                    newTable.AppID = Guid.Empty;
                }
                // Both attribute rows are written for every entry, new or not, after any CObject
                // creation above.
                newTable.AttribGeneral.Update();
                newTable.AttribCommunicationApp.Update();
            }

            // Deletion is soft: the object's general attribute is flagged invalid and updated, and
            // an ID with no general attribute is skipped. The list is emptied afterwards so the
            // same IDs are not processed again.
            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            DeleteObjects.Clear();
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Sorted by Name with the default string comparer.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem) de).ToList();
        }

        /// <summary>
        /// Leaves out entries with a null or empty CommunicationServer or CommunicationDatabase,
        /// the same test CommunicationRecordsCollector applies before opening a session.
        /// </summary>
        public List<CViewCommunicationApp> GetFilteredItems()
        {
            return TablesEx.Values
                .Cast<CViewCommunicationApp>().Where(com => !string.IsNullOrEmpty(com.CommunicationServer) && !string.IsNullOrEmpty(com.CommunicationDatabase)).ToList();
        }
    }
}
