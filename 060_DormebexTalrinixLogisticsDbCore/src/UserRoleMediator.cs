/*
 * Holds user roles in an in-memory catalog keyed by ObjectID and pairs each role with a
 * RoleUserRightsMediator kept in a second dictionary under the same key. AddValue and RemoveValue
 * change both dictionaries together, which keeps roles and rights mediators matched one to one.
 * SaveObjects writes an object record for each new role, updates the general attributes of every
 * role and saves that role's rights through its paired mediator. It then marks each ID in
 * DeleteObjects invalid. The static GUIDs give the catalog type and the built-in roles;
 * UserMediator compares against Administrator and User.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    // V => 2,07
    public class UserRoleMediator : BaseObjectMediator
    {
        public static Guid TypeUserRole = new Guid("22AB0000-4100-4020-B0D0-01D3EEDF5389");

        public static Guid Administrator = new Guid("57DC5BF7-2FE9-4380-8BC1-BF3DE021ED6D");
        public static Guid KeyUser = new Guid("867A611B-C41B-4F07-8D45-DEE71E1C6787");
        public static Guid User = new Guid("24F29384-2856-4414-BE0D-3243DA00B7B8");
        public static Guid Viewer = new Guid("E1596406-3A39-4146-A6A5-46435CEF8201");

        /// <summary>
        /// Rights mediator for each role, keyed by the role's ObjectID.
        /// </summary>
        private Dictionary<Guid, RoleUserRightsMediator> roleUserRights;
        public Dictionary<Guid, RoleUserRightsMediator> RoleUserRights
        {
            get
            {
                return this.roleUserRights;
            }
        }

        public UserRoleMediator(CDatabase Database): base(Database) 
        {
            CUserRoleSet UserRoles = m_Database.GetUserRoleSet();

            // Sized to the role count, like the base dictionaries below.
            roleUserRights = new Dictionary<Guid, RoleUserRightsMediator>(UserRoles.Count);
            this.InitDictionaries(UserRoles.Count);  

            for (int i = 0; i < UserRoles.Count; i++)
            {
                CUserRole UserRole = UserRoles[i];
                // Typ marks each loaded entry as a user role for catalog consumers.
                UserRole.Typ = TypeUserRole;

                this.AddValue(UserRole);
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CUserRole UserRole = new CUserRole(m_Database, Guid.NewGuid());
            // The name is the given name plus a number from FindNewNameNr. For example, "Role"
            // with a returned 2 gives "Role 2".
            UserRole.Name = name + " " + this.FindNewNameNr(string.Empty).ToString();
            UserRole.Description = "";

            UserRole.IsNewTable = true;

            UserRole.UserID = m_Database.Session.CurrentUser.ObjectID;
            UserRole.AppID = m_Database.Session.CurrentAppID;

            AddValue(UserRole);

            return UserRole;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // Only name and description are copied; the source role's rights are not carried over,
            // because AddValue creates a fresh rights mediator for the new ID.
            CUserRole UserRole = new CUserRole(m_Database, Guid.NewGuid());
            UserRole.Name = SetNextNameNr(((CUserRole)tableEx).Name);
            UserRole.Description = ((CUserRole)tableEx).Description;

            UserRole.IsNewTable = true;

            UserRole.UserID = m_Database.Session.CurrentUser.ObjectID;
            UserRole.AppID = m_Database.Session.CurrentAppID;

            AddValue(UserRole);
                                    
            return UserRole;
        }

        public override void RemoveValue(Guid objectID)
        {
            TablesEx.Remove(objectID);
            // The paired rights mediator is dropped together with the role.
            roleUserRights.Remove(objectID);
        }

        private void AddValue(CUserRole tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
            // Each role, new or loaded, gets its own rights mediator. A duplicate ObjectID makes
            // the first Add throw before the second runs.
            roleUserRights.Add(tableEx.ObjectID, new RoleUserRightsMediator(m_Database, tableEx.ObjectID));
        }

        public override string GetIconID( Guid TypeID )
        {
          return "IconUserRole";
        }

        public RoleUserRightsMediator GetRoleUserRights(Guid objectID)
        {
            RoleUserRightsMediator roles = null;
            if (this.roleUserRights.TryGetValue(objectID, out roles))
            {
                return roles;
            }

            // Returns null when no role has that ID.
            return null;
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CUserRole ttemp in this.TablesEx.Values)
            {
                if (ttemp.IsNewTable)
                {
                    CObject tempObject = new CObject( m_Database, ttemp.ObjectID );
                    tempObject.ObjectName = objectName;
                    tempObject.Update();

                    ttemp.IsNewTable = false;
                    ttemp.UserID = Guid.Empty;
                    ttemp.AppID = Guid.Empty;
                }

                ttemp.AttribGeneral.Update();
                // Relies on the pair created in AddValue. A role in TablesEx without a mediator
                // would make this call throw NullReferenceException.
                this.GetRoleUserRights(ttemp.ObjectID).SaveObjects();
            }

            foreach (Guid ObjectID in DeleteObjects)
            {
                CAttribGeneral temp = m_Database.GetAttribGeneral(ObjectID);

                if (temp != null)
                {
                    // Deletion marks the general attribute invalid; the paired rights are not
                    // saved for deleted IDs.
                    temp.IsObjectValid = false;
                    temp.Update();
                }
            }

            // Emptied after processing, so each queued ID is handled only once.
            DeleteObjects.Clear();
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Items are ordered by Name using the default string ordering.
            return this.TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem)de).ToList();
        }
    }
}
