/*
 * Holds the application's users as an in-memory catalog keyed by ObjectID. The catalog is filled
 * from the database user set when the mediator is constructed and written back by SaveObjects. New
 * and copied users are flagged IsNewTable and stamped with the current session user and
 * application. On save they get a server login, sysadmin when their role is Administrator, and an
 * object record, and then their attribute records are updated. IDs queued in DeleteObjects are
 * marked invalid, and their login is dropped unless the role is Administrator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    // V => 2,07
    public class UserMediator : BaseObjectMediator
    {
        /// <summary>
        /// Type GUID assigned to every loaded user through Typ, so catalog consumers can tell these
        /// entries are users.
        /// </summary>
        public static Guid TypeUser = new Guid("33AB0000-4100-4020-B0D0-01D3EEDF5389");

        public UserMediator(CDatabase Database): base(Database)
        {
            CUserSet Users = m_Database.GetUserSet();

            // The base dictionaries are sized to the user count before they are filled.
            this.InitDictionaries(Users.Count);

            for (int i = 0; i < Users.Count; i++)
            {
                CUser User = Users[i];
                User.Typ = TypeUser;

                AddValue(User);
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CUser User = new CUser(m_Database, Guid.NewGuid());
            // The name is the given name plus a number from FindNewNameNr. For example, "User"
            // with a returned 3 gives "User 3".
            User.Name = name + " " + FindNewNameNr(string.Empty).ToString();
            User.Description = "";

            User.IsNewTable = true;

            // Account starts out equal to Name, so it becomes the login name that SaveObjects
            // creates.
            User.Account = User.Name;
            // Authentication 1 makes SaveObjects pass false as CreateLogin's last argument; only 0
            // passes true.
            User.Authentication = 1;
            User.Password = string.Empty;
            User.FirstName = string.Empty;
            User.MiddleName = string.Empty;
            User.LastName = string.Empty;
            User.EmployeeNr = 0;
            User.UserRoleID = UserRoleMediator.User;
            // UserID and AppID record the creating session user and application until a successful
            // save resets them to Guid.Empty.
            User.UserID = m_Database.Session.CurrentUser.ObjectID;
            User.AppID = m_Database.Session.CurrentAppID;

            AddValue(User);

            return User;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            CUser User = new CUser(m_Database, Guid.NewGuid());
            // Name and Account both get the next number through SetNextNameNr, so the copy does
            // not keep the source's login name. The source must be a CUser, or each cast throws
            // InvalidCastException.
            User.Name = SetNextNameNr(((CUser)tableEx).Name);
            User.Description = ((CUser)tableEx).Description;

            User.IsNewTable = true;

            User.Account = SetNextNameNr(((CUser)tableEx).Account);
            User.Authentication = ((CUser)tableEx).Authentication;
            User.Password = ((CUser)tableEx).Password;
            User.FirstName = ((CUser)tableEx).FirstName;
            User.MiddleName = ((CUser)tableEx).MiddleName;
            User.LastName = ((CUser)tableEx).LastName;
            User.EmployeeNr = ((CUser)tableEx).EmployeeNr;
            User.UserRoleID = ((CUser)tableEx).UserRoleID;
            User.UserID = m_Database.Session.CurrentUser.ObjectID;
            User.AppID = m_Database.Session.CurrentAppID;

            AddValue(User);

            return User;
        }

        public override void RemoveValue(Guid objectID)
        {
            // Only the in-memory entry is removed; changes to the database happen in SaveObjects,
            // for IDs listed in DeleteObjects.
            TablesEx.Remove(objectID);
        }

        private void AddValue(CUser tableEx)
        {
            // Dictionary.Add throws ArgumentException when the ObjectID is already present.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override CAttribUser GetAttribUser(Guid objectID)
        {
            CDbTableEx temp = null;
            if (this.TablesEx.TryGetValue(objectID, out temp))
            {
                return temp.AttribUser;
            }

            // Returns null for an unknown ID instead of throwing.
            return null;
        }

        public override void SetAttribUser(Guid objectID, CAttribUser User)
        {
            CDbTableEx temp = null;
            if (this.TablesEx.TryGetValue(objectID, out temp))
            {
                // Unknown IDs are ignored without any error.
                temp.AttribUser = User;
            }
        }
        
        public override string GetIconID( Guid TypeID )
        {
            return "IconUser";
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CUser ttemp in this.TablesEx.Values)
            {
                bool _create = true;
                // Compares accounts case-insensitively with the session user's. A match skips the
                // sysadmin grant for existing users and skips the AttribUser update.
                bool _equalsCurrentUser = ttemp.Account.ToLower() == m_Database.Session.CurrentUser.Account.ToLower();

                if (ttemp.IsNewTable)
                {                    
                    // The last argument is true only when Authentication is 0. If CreateLogin
                    // returns false, _create stays false: no attributes are written and IsNewTable
                    // stays true, so the next save tries to create the login again.
                    _create = CStoredProcedures.CreateLogin(m_Database, ttemp.Account, ttemp.Password, ((ttemp.Authentication == 0) ? true : false));

                    if (_create)
                    {                        
                        if (ttemp.UserRoleID == UserRoleMediator.Administrator)
                        {
                            CStoredProcedures.AddServerRole(m_Database, ttemp.Account, "sysadmin");
                        }

                        // The object record with objectName is written only after the login
                        // exists.
                        CObject tempObject = new CObject( m_Database, ttemp.ObjectID );
                        tempObject.ObjectName = objectName;
                        tempObject.Update();

                        ttemp.IsNewTable = false;
                        // The creation stamps are cleared once the user is stored.
                        ttemp.UserID = Guid.Empty;
                        ttemp.AppID = Guid.Empty;
                    }
                }
                else if (!_equalsCurrentUser && ttemp.UserRoleID == UserRoleMediator.Administrator)
                {
                    // Existing Administrator users other than the current user are granted
                    // sysadmin again on every save.
                    CStoredProcedures.AddServerRole(m_Database, ttemp.Account, "sysadmin");
                }

                if (_create)
                {
                    ttemp.AttribGeneral.Update();

                    // The current user's own AttribUser record is never updated here, only its
                    // AttribGeneral.
                    if (!_equalsCurrentUser)
                    {
                        ttemp.AttribUser.Update();
                    }
                }
            }

            foreach (Guid ObjectID in DeleteObjects)
            {
                CAttribGeneral genAttrib = m_Database.GetAttribGeneral(ObjectID);
                CAttribUser userAttrib = m_Database.GetAttribUser(ObjectID);

                // Nothing is done for an ID unless both attribute records are found.
                if ((genAttrib != null) && (userAttrib != null))
                {
                    genAttrib.IsObjectValid = false;
                    genAttrib.Update();

                    // Administrators keep their login; logins of all other roles are dropped.
                    if (userAttrib.UserRoleID != UserRoleMediator.Administrator)
                    {
                        CStoredProcedures.DropLogin(m_Database, userAttrib.Account);
                    }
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
