/*
 * Loads the production facility restrictions of one type into TablesEx, lets callers add or remove
 * entries in memory, and writes the changes back in two passes. SaveObjects creates object records
 * for new entries, updates the general attributes of every held entry and marks queued IDs
 * invalid. SaveRelations then aligns each entry's parent link with its ParentID. New entries exist
 * only in memory until SaveObjects runs.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Xml.Serialization;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class FacilityRestrictionMediator : BaseObjectMediator
    {
        /// <summary>
        /// Konstruktor of the class FacilityRestrictionMediator.
        /// </summary>
        /// <param name="Database">This is the Database object for the connection.</param>
        public FacilityRestrictionMediator(CDatabase Database, Guid type)
            : base(Database, type)
        {
            // The type given to the constructor selects which restriction rows are read from the
            // view; the same value also goes to the base constructor.
            CFacilityRestrictionSet objects = m_Database.GetViewProductionFacilityRestrictions(type);

            InitDictionaries(objects.Count);

            for (int i = 0; i < objects.Count; i++)
            {
                CFacilityRestriction item = objects[i];
                AddValue(item);
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CFacilityRestriction facility = new CFacilityRestriction(m_Database, System.Guid.NewGuid());
            facility.Typ = Type;
            // A new entry gets a fresh GUID and a placeholder name: for name "Press" it becomes
            // "Press ...". IsNewTable marks it so SaveObjects creates its object record.
            facility.Name = name + " ...";
            facility.Description = "";
            facility.IsNewTable = true;
            facility.UserID = m_Database.Session.CurrentUser.ObjectID;
            facility.AppID = m_Database.Session.CurrentAppID;
            AddValue(facility);
            return facility;
        }
        public override void RemoveValue(System.Guid objectID)
        {
            TablesEx.Remove(objectID);
            // The entry leaves memory at once, and queuing its ID in DeleteObjects is what lets
            // SaveObjects later set IsObjectValid to false on the stored record.
            DeleteObjects.Add(objectID);
        }
        public void AddValue(CDbTableEx tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }
        public override void SaveObjects(string objectName)
        {
            foreach (CFacilityRestriction tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    // The object record is written with the objectName passed in, and only for
                    // entries still flagged new; afterwards the flag is cleared and UserID and
                    // AppID are reset to Guid.Empty.
                    CObject obj = new CObject(m_Database, tableEx.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    tableEx.IsNewTable = false;
                    tableEx.UserID = System.Guid.Empty;
                    tableEx.AppID = System.Guid.Empty;
                }
                tableEx.AttribGeneral.Update();
            }
            foreach (System.Guid objectID in DeleteObjects)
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

        public override void SaveRelations(string objectName)
        {
            CRelationSet relationSet;
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                relationSet = m_Database.GetOppositeRelationSet(tableEx.ObjectID);
                if (tableEx.ParentID != Guid.Empty)
                {
                    // Cases for the first opposite relation: none exists, so a new parent link is
                    // created; one points to another parent, so it is re-pointed to ParentID; one
                    // already points to ParentID, so nothing is written. With an empty ParentID
                    // the first existing link is deleted instead.
                    if (relationSet.Count <= 0 || relationSet[0].ObjectID != tableEx.ParentID)
                    {
                        if (relationSet.Count > 0 && relationSet[0].ObjectID != tableEx.ParentID)
                        {
                            CRelation rel = relationSet[0];
                            rel.ObjectID = tableEx.ParentID;
                            rel.Update();
                        }
                        else
                        {
                            CRelation rel = new CRelation(m_Database, tableEx.ParentID, tableEx.ObjectID, "ProductionFacility-ProductionFacility");
                            rel.Update();
                        }
                    }
                }
                else
                {
                    if (relationSet.Count > 0)
                    {
                        relationSet[0].Delete();
                    }
                }
            }
        }
	}
}
