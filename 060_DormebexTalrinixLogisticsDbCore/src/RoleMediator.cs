/*
 * Keeps the roles of one mandant in memory as CViewRole entries in the inherited TablesEx, with
 * one Role_ProductTypeConnectionMediator per role kept under the same role ID. The constructor
 * loads the existing roles. AddNewValue and AddNewCopiedValue create roles flagged IsNewTable, and
 * RemoveValue drops a role from both maps. SaveObjects writes everything back in order: CObject
 * rows for new roles, attribute updates for all roles, soft deletion of IDs queued in
 * DeleteObjects together with their complexity instances, and then each role's product-type
 * connections. CanRemove refuses while any production facility still links to the role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Web.Services;
using Microsoft.SqlServer.Types;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RoleMediator : BaseObjectMediatorForMandant
    {
        /// <summary>
        /// Product-type connection mediator per role ID; AddValue keeps it in step with TablesEx.
        /// </summary>
        private Dictionary<Guid, Role_ProductTypeConnectionMediator> m_Role_ProductTypes;
        
        public Dictionary<Guid, Role_ProductTypeConnectionMediator>  Role_ProductTypeConnections
        {
            get { return m_Role_ProductTypes; }
        }

         public RoleMediator(CDatabase Database, Guid mandantID) : base(Database, mandantID)
        {
            ProductType_ComplexityConnectionMediator.Clear();
            CViewRoleSet roleSet = m_Database.GetViewRoleSet(mandantID);
            // The count taken from ProductTypeMediator is only an initial capacity; the dictionary
            // still grows past it.
            m_Role_ProductTypes = new Dictionary<Guid, Role_ProductTypeConnectionMediator>(m_Database.ProductTypeMediator.TablesEx.Count);
            // Runs before the first AddValue, because AddValue writes into TablesEx.
            InitDictionaries(roleSet.Count);
            for (int i = 0; i < roleSet.Count; i++)
            {
                CViewRole roleEx = roleSet[i];
                AddValue(roleEx);
            }
        }

        public override ICatalogItem  AddNewValue(string name, int type)
        {
            CViewRole roleEx = new CViewRole(m_Database, Guid.NewGuid());
            // The caller's name gets a number appended; for example, "Role" with FindNewNameNr
            // returning 3 gives "Role 3".
            roleEx.Name = name + " " + FindNewNameNr(string.Empty).ToString();
            roleEx.Description = "";
            roleEx.IsNewTable = true;
            roleEx.MandantID = MandantID;
            // Marks the new role with the current user and app; SaveObjects resets both to
            // Guid.Empty once the role is stored.
            roleEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            roleEx.AppID = m_Database.Session.CurrentAppID;

            AddValue(roleEx);
            return roleEx;
        }
        public override ICatalogItem  AddNewCopiedValue(ICatalogItem tableEx)
        {
            // Any item that is not a CViewRole, null included, is rejected with
            // ArgumentOutOfRangeException.
            if (!(tableEx is CViewRole))
            {
                throw new ArgumentOutOfRangeException();
            }
            CViewRole originalRole = (CViewRole)tableEx;
            CViewRole roleEx = new CViewRole(m_Database, Guid.NewGuid());
            // The copy gets a new ID, a renumbered name, the description and PLUType. Product-type
            // connections are not copied: AddValue gives the new ID an empty connection mediator.
            roleEx.Name = SetNextNameNr(originalRole.Name);
            roleEx.Description = originalRole.Description;
            roleEx.IsNewTable = true;
            roleEx.MandantID = MandantID;
            roleEx.UserID = m_Database.Session.CurrentUser.ObjectID;;
            roleEx.AppID = m_Database.Session.CurrentAppID;
            roleEx.AttribRole.PLUType = originalRole.AttribRole.PLUType;
            AddValue(roleEx);
            return roleEx;
        }
        public override void RemoveValue(Guid objectID)
        {
            // Only the in-memory entries go here; database rows change in SaveObjects, for IDs
            // listed in DeleteObjects.
            TablesEx.Remove(objectID);
            m_Role_ProductTypes.Remove(objectID);
        }
         public override bool CanRemove(Guid objectID)
        {
            // One or more "ProductionFacility-Role" relations pointing at this role block its
            // removal.
            CRelationSet relations = m_Database.GetOppositeRelationSet(objectID, "ProductionFacility-Role");
            if (relations.Count > 0)
            {
                return false;
            }

            return true;
        }

        private void AddValue(CViewRole tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
            // An existing connection mediator for this ID is kept rather than replaced.
            if (!m_Role_ProductTypes.ContainsKey(tableEx.ObjectID))
            {
                m_Role_ProductTypes.Add(tableEx.ObjectID, new Role_ProductTypeConnectionMediator(m_Database, tableEx.ObjectID, Guid.Empty));

            }
        }

        /// <summary>
        /// Returns null for a role ID that has no connection mediator.
        /// </summary>
        public Role_ProductTypeConnectionMediator GetRole_ProductTypeConnMediator(Guid roleID)
        {
            Role_ProductTypeConnectionMediator conn;
            if (m_Role_ProductTypes.TryGetValue(roleID, out conn))
            {
                return conn;
            }

            return null;
        }

        public override CAttribRole GetAttribRole(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                // Returns null when the role is not loaded.
                return tableEx.AttribRole;
            }
            return null;
        }
        public override void SetAttribRole(Guid objectID, CAttribRole role)
        {
            CDbTableEx tableEx = null;
            // An unknown ID is silently ignored.
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribRole = role;
            }
        }
        public override string GetIconID(Guid TypeID)
        {
            // Every type gets the same icon.
            return "IconRole";
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CViewRole roleEx in TablesEx.Values)
            {
                // A new role first needs its CObject row under objectName. The flag is then
                // cleared so the next save does not insert it again.
                if (roleEx.IsNewTable)
                {
                    CObject dbObject = new CObject(m_Database, roleEx.ObjectID);
                    dbObject.ObjectName = objectName;
                    dbObject.Update();
                    roleEx.IsNewTable = false;
                    roleEx.UserID = Guid.Empty;
                    roleEx.AppID = Guid.Empty;
                }
                // Attributes are updated for every role, new or old, on every save.
                roleEx.AttribGeneral.Update();
                roleEx.AttribRole.Update();
            }
            foreach (Guid delRole in DeleteObjects)
            {
                // Deletion is soft: IsObjectValid is set to false. An ID without general
                // attributes is skipped entirely, including its complexity instances.
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(delRole);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                    DeleteComplexityInstances(delRole);
                }
            }
            // Cleared so the next save does not mark the same roles again.
            DeleteObjects.Clear();

            // Runs after the roles are written, so connections of newly inserted roles are saved
            // too.
            foreach (Guid roleID in m_Role_ProductTypes.Keys)
            {
                Role_ProductTypeConnectionMediator conn = GetRole_ProductTypeConnMediator(roleID);
                conn.SaveObjects();
            }

        }

        private void DeleteComplexityInstances(Guid roleID)
        {
            // Each object linked through "Role-ComplexityInstance" is deleted by its
            // RelationObjectID; no relations means nothing to do.
            CRelationSet relSet = m_Database.GetRelationSet(roleID, "Role-ComplexityInstance");
            if (relSet == null || relSet.Count == 0)
            {
                return;
            }
            for (int i = 0; i < relSet.Count; i++)
            {
                Guid instanceID = relSet[i].RelationObjectID;
                m_Database.DeleteComplexityInstance(instanceID);
            }
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Items are returned sorted by Name.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem)de).ToList();
        }
        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            // Deletion is offered for any ID unless the mediator is locked.
            return !Locked();
        }
        
    }
}
