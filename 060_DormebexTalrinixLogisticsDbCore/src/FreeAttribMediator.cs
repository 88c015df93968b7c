/*
 * Keeps the free attributes of one type in TablesEx, each with its free-attribute data, and
 * supports adding fresh or copied entries, removal, lookup of an entry's free-attribute data and a
 * name-sorted listing. SaveObjects writes object records for new entries, updates both the general
 * and the free-attribute rows of every held entry, then marks queued IDs invalid. SaveRelations
 * afterwards creates, re-points or deletes each entry's parent link so it matches ParentID. Icons
 * come from the database's FreeAttribTypeMediator.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class FreeAttribMediator : BaseObjectMediator
    {
        /// <summary>
        /// This field represents the type int, for FreeAttrib.
        /// </summary>
	    public static Guid TypeInt = new Guid("59AB0000-4100-4020-B0D0-01D3EEDF5389");
        
        /// <summary>
        /// This field represents the type double, for FreeAttrib.
        /// </summary>
        public static Guid TypeDouble = new Guid("8C5DE45C-BD99-49cc-A0C6-764EB57E5FE1");
        
        /// <summary>
        /// This field represents the type string, for FreeAttrib.
        /// </summary>
        public static Guid TypeString = new Guid("A685D637-3153-4f91-B355-026A610D7E9B");
        
        /// <summary>
        /// This field represents the type guid, for FreeAttrib.
        /// </summary>
        public static Guid TypeGuid = new Guid("B6F8C6BF-A9C4-4585-95FF-032867BA422B");

        /// <summary>
        /// This field represents the type datetime, for FreeAttrib.
        /// </summary>
        public static Guid TypeDateTime = new Guid("CD37AE45-24FC-4281-BD88-DDD8C8A090E9");

        /// <summary>
        /// This field represents the type binary, for FreeAttrib.
        /// </summary>
        public static Guid TypeBinary = new Guid("E2B0DA59-3B6D-4409-A463-741304EFAD5C");

		/// <summary>
        /// Konstruktor of the class FreeAttribMediator.
        /// </summary>
        /// <param name="Database">This is the Database object for the connection.</param>
        public FreeAttribMediator(CDatabase Database, Guid type)
            : base(Database, type)
        {
            CFreeAttribSet objects = m_Database.GetFreeAttribSet(type);

            InitDictionaries(objects.Count);

            for (int i = 0; i < objects.Count; i++)
            {
                CFreeAttrib freeAttrib = objects[i];
                // Populate is called on each record's AttribFreeAttrib before the record enters
                // TablesEx; GetAttribFreeAttrib later returns this object and SaveObjects updates
                // it.
                freeAttrib.AttribFreeAttrib.Populate();
                AddValue(freeAttrib);
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CFreeAttrib freeAttrib = new CFreeAttrib(m_Database, System.Guid.NewGuid());
            // Typ comes from the mediator's Type rather than from the int argument; the name is
            // the given prefix, a space and the number returned by FindNewNameNr.
            freeAttrib.Typ = Type;
            freeAttrib.Name = name + " " + FindNewNameNr(String.Empty).ToString();
            freeAttrib.Description = "";
            freeAttrib.IsNewTable = true;
            freeAttrib.UserID = m_Database.Session.CurrentUser.ObjectID;
            freeAttrib.AppID = m_Database.Session.CurrentAppID;
            AddValue(freeAttrib);
            return freeAttrib;
        }
        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            CFreeAttrib freeAttrib = new CFreeAttrib(m_Database, System.Guid.NewGuid());
            // A copy keeps the source's Typ and Description but gets a new GUID and a name passed
            // through SetNextNameNr, and counts as new until SaveObjects stores it. The casts
            // require the source to be a CFreeAttrib.
            freeAttrib.Typ = ((CFreeAttrib)(object)tableEx).Typ;
            freeAttrib.Name = SetNextNameNr(((CFreeAttrib)(object)tableEx).Name);
            freeAttrib.Description = ((CFreeAttrib)(object)tableEx).Description;
            freeAttrib.IsNewTable = true;
            freeAttrib.UserID = m_Database.Session.CurrentUser.ObjectID;
            freeAttrib.AppID = m_Database.Session.CurrentAppID;
            AddValue(freeAttrib);
            return freeAttrib;
        }
        public override void RemoveValue(System.Guid objectID)
        {
            // Only the in-memory entry is dropped; no ID is added to DeleteObjects here, so
            // SaveObjects leaves the stored record unchanged.
            TablesEx.Remove(objectID);
        }
        public void AddValue(CDbTableEx tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }
        public override CAttribFreeAttrib GetAttribFreeAttrib(System.Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
                return tableEx.AttribFreeAttrib;
            return null;
        }
        public override string GetIconID(System.Guid TypeID)
        {
            // Looks up the icon of the attribute type ID given, not of an entry, through the
            // database-wide type mediator.
            return m_Database.FreeAttribTypeMediator.GetFreeAttribTypeIconID(TypeID);
        }
        public override void SaveObjects(string objectName)
        {
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    // The object record takes the objectName passed in; once the entry is no
                    // longer new, UserID and AppID are reset to Guid.Empty.
                    CObject obj = new CObject(m_Database, tableEx.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    tableEx.IsNewTable = false;
                    tableEx.UserID = System.Guid.Empty;
                    tableEx.AppID = System.Guid.Empty;
                }
                tableEx.AttribGeneral.Update();
                // Both the general and the free-attribute rows are written for every held entry,
                // new or not.
                tableEx.AttribFreeAttrib.Update();
            }
            foreach (System.Guid objectID in DeleteObjects)
            {
                // Queued IDs are soft-deleted by setting IsObjectValid to false; an ID without a
                // stored general record is skipped, and the queue is emptied afterwards either
                // way.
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
                    // No opposite relation leads to a new FreeAttrib-FreeAttrib link, a first
                    // relation pointing elsewhere is re-pointed, a matching one is left alone, and
                    // an empty ParentID deletes the first existing link.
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
                            CRelation rel = new CRelation(m_Database, tableEx.ParentID, tableEx.ObjectID, "FreeAttrib-FreeAttrib");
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
        public override List<ICatalogItem> GetSortedItems()
        {
            // Entries are ordered by Name with the default string comparison and returned as a new
            // list, so changing the list does not touch TablesEx.
            return (from de in TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name) select de as ICatalogItem).ToList();
        }
	}
}
