/*
 * Holds the user rights of one user role in memory, keyed by UserRightID, loaded at construction
 * from GetRoleUserRightsSet. AddNewValue adds a right. Get and SetAttribRoleUserRights read or
 * replace the attribute object of a loaded right. SaveObjects calls Update on the attribute object
 * of every entry. Entries are never removed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Services;
using Microsoft.SqlServer.Types;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RoleUserRightsMediator
    {
        private Dictionary<Guid, CRoleUserRights> m_Dictionary;
        private CDatabase m_Database;

        public Dictionary<Guid, CRoleUserRights> Dictionary
        {
            get { return m_Dictionary; }
        }
        public RoleUserRightsMediator(CDatabase Database, Guid userRoleID)
        {
            m_Database = Database;
            CRoleUserRightsSet roleUserRightsSet = Database.GetRoleUserRightsSet(userRoleID);
            m_Dictionary = new Dictionary<Guid, CRoleUserRights>(roleUserRightsSet.Count);
            for (int i = 0; i < roleUserRightsSet.Count; i++)
            {
                CRoleUserRights roleUserRight = roleUserRightsSet[i];
                // Dictionary.Add throws ArgumentException if the set holds the same UserRightID
                // twice.
                m_Dictionary.Add(roleUserRight.UserRightID, roleUserRight);
            }
        }

        public CRoleUserRights  AddNewValue(Guid userRoleID, Guid userRightID, short accessType, string objectName, Guid userRightTypeID)
        {
            CRoleUserRights roleUserRight = new CRoleUserRights(m_Database, userRoleID, userRightID, accessType, objectName, userRightTypeID);
            // Adding a right whose UserRightID is already present throws ArgumentException.
            m_Dictionary.Add(roleUserRight.UserRightID, roleUserRight);
            return roleUserRight;
        }
        public CAttribRoleUserRights GetAttribRoleUserRights(Guid userRightID)
        {
            CRoleUserRights tableEx = null;
            if (m_Dictionary.TryGetValue(userRightID, out tableEx))
            {
                return tableEx.AttribRoleUserRights;
            }
            // Returns null for a right that is not loaded.
            return null;
        }
        public void SetAttribRoleUserRights(Guid userRightID, CAttribRoleUserRights roleUserRights)
        {
            CRoleUserRights tableEx = null;
            // An unknown userRightID is silently ignored.
            if (m_Dictionary.TryGetValue(userRightID, out tableEx))
            {
                tableEx.AttribRoleUserRights = roleUserRights;
            }
        }

        public void SaveObjects()
        {
            foreach (CRoleUserRights roleUserRight in m_Dictionary.Values)
            {
                // Every entry is written, whether it changed or not.
                roleUserRight.AttribRoleUserRights.Update();
            }
        }
    }
}
