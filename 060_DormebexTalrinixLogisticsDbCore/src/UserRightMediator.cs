/*
 * Holds user rights as an in-memory catalog keyed by ObjectID, filled from the database user right
 * set at construction. Copies get a numbered name, the source's description and right type, and
 * the current session user and application, and they are flagged IsNewTable. SaveObjects writes an
 * object record for each new entry and updates the general and user-right attribute records of
 * every entry. It then marks each ID in DeleteObjects invalid and empties the queue. The static
 * GUIDs give the catalog type and fixed right IDs that other code can compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //V => 2.07
    public class UserRightMediator: BaseObjectMediator
    {
        /// <summary>
        /// Type GUID set as Typ on every loaded user right.
        /// </summary>
        public static Guid TypeUserRight = new Guid("11AB0000-4100-4020-B0D0-01D3EEDF5389");

        // Welche Rolle kann die Funktion nutzen
        public static Guid DormerioPrecast = new Guid("A90283D0-399E-40AA-90A8-DCAC0147C691"); // Dormerio Precast
        public static Guid AllTIMModules = new Guid("F6A782A5-EB42-4671-94C8-A9C1B270CDE7"); // TIM - Funktionen
        public static Guid Settings = new Guid("FF7996F1-B8B8-415B-AE0E-00D1BA374DDC"); // Einstellungen
        public static Guid ProjectFunctions = new Guid("72FB2E12-0A46-413F-9B48-3934CB62DFF7"); // Fenster -> Projekt - Funktionen
        public static Guid ToolsFunctions = new Guid("02D08322-E1E8-4277-BF97-6B83A8B177B9"); // Fenster -> Projekt - Werkzeuge
        public static Guid AllProjects = new Guid("9351251B-9631-499E-8E23-68FFE70EF3B7");

        public UserRightMediator(CDatabase Database): base(Database)
        {
            CUserRightSet UserRights = m_Database.GetUserRightSet();

            // The base dictionaries are sized to the number of loaded rights.
            this.InitDictionaries(UserRights.Count);

            for (int i = 0; i < UserRights.Count; i++)
            {
                CUserRight UserRight = UserRights[i];
                UserRight.Typ = TypeUserRight;

                AddValue(UserRight);
            }
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            CUserRight UserRight = new CUserRight(m_Database, Guid.NewGuid());
            // Only the name is renumbered. The source must be a CUserRight, or the casts throw
            // InvalidCastException.
            UserRight.Name = SetNextNameNr(((CUserRight)tableEx).Name);
            UserRight.Description = ((CUserRight)tableEx).Description;

            UserRight.IsNewTable = true;

            // The copy keeps the source's right type, so it grants the same kind of right under a
            // new ObjectID.
            UserRight.UserRightTypeID = ((CUserRight)tableEx).UserRightTypeID;
            UserRight.UserID = m_Database.Session.CurrentUser.ObjectID;
            UserRight.AppID = m_Database.Session.CurrentAppID;

            AddValue(UserRight);

            return UserRight;
        }

        public override void RemoveValue(Guid objectID)
        {
            // Removes only the in-memory entry; the database is changed in SaveObjects through
            // DeleteObjects.
            TablesEx.Remove(objectID);
        }

        private void AddValue(CUserRight tableEx)
        {
            // Throws ArgumentException if the ObjectID is already in the dictionary.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override CAttribUserRight GetAttribUserRight(Guid objectID)
        {
            CDbTableEx temp = null;
            if (this.TablesEx.TryGetValue(objectID, out temp))
            {
                return temp.AttribUserRight;
            }

            // Returns null for an unknown ID.
            return null;
        }

        public override void SetAttribUserRight(Guid objectID, CAttribUserRight userRight)
        {
            CDbTableEx temp = null;
            if (this.TablesEx.TryGetValue(objectID, out temp))
            {
                // Unknown IDs are ignored without any error.
                temp.AttribUserRight = userRight;
            }
        }

        public override string GetIconID( Guid TypeID )
        {
            return "IconUserRight";
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CUserRight ttemp in this.TablesEx.Values)
            {
                if (ttemp.IsNewTable)
                {
                    // New entries get their object record, under objectName, before their
                    // attributes are written.
                    CObject tempObject = new CObject( m_Database, ttemp.ObjectID );
                    tempObject.ObjectName = objectName;
                    tempObject.Update();

                    ttemp.IsNewTable = false;
                    // The creation stamps are cleared once the entry is stored.
                    ttemp.UserID = Guid.Empty;
                    ttemp.AppID = Guid.Empty;
                }

                // Both attribute records are written for every entry, whether it is new or not.
                ttemp.AttribGeneral.Update();
                ttemp.AttribUserRight.Update();
            }

            foreach (Guid ObjectID in DeleteObjects)
            {
                CAttribGeneral temp = m_Database.GetAttribGeneral(ObjectID);

                // Deletion marks the general attribute invalid; no row is removed here.
                if (temp != null)
                {
                    temp.IsObjectValid = false;
                    temp.Update();
                }
            }

            // Emptied after processing, so a later save does not repeat the invalidation.
            DeleteObjects.Clear();
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Items are ordered by Name using the default string ordering.
            return this.TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem)de).ToList();
        }
    }
}
