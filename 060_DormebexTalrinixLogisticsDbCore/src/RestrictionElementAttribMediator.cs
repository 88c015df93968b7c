/*
 * Keeps an in-memory catalog of restriction element attribute records keyed by object ID, loads it
 * from the database when constructed, and writes it back on save. New and copied records get a
 * fresh Guid, the new flag and the current session's user and application IDs, and AddValue stores
 * every record in TablesEx. SaveObjects creates base object rows for new records, writes their
 * attributes, and marks the IDs queued in DeleteObjects as invalid instead of deleting rows.
 * SaveRelations ties each record that has a ParentID to that parent through its first opposite
 * relation.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RestrictionElementAttribMediator : BaseObjectMediator
    {
        public RestrictionElementAttribMediator(CDatabase Database, Guid type)
            : base(Database, type)
        {
            CRestrictionElementAttribSet attribSet = m_Database.GetRestrictionElementAttribSet();
            InitDictionaries(attribSet.Count);
            // Loaded records pass through AddValue just like new ones, so all of them share
            // TablesEx and the same save path.
            for (int i = 0; i < attribSet.Count; i++)
            {
                CRestrictionElementAttrib attrib = attribSet[i];
                AddValue(attrib);
            }
        }
        public override ICatalogItem AddNewValue(string name, Int32 type)
        {
            // Every call yields a distinct record even for a repeated name; the new flag and the
            // session stamps last until SaveObjects resets them.
            CRestrictionElementAttrib newTable = new CRestrictionElementAttrib(m_Database, Guid.NewGuid());
            newTable.Name = name;
            newTable.Description = "";
            newTable.IsNewTable = true;
            newTable.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTable.AppID = m_Database.Session.CurrentAppID;
            AddValue(newTable);
            return newTable;
        }
        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // The copy takes Typ and Description and gets " (Copy)" after the source name; a
            // source of any other type makes the cast throw InvalidCastException.
            CRestrictionElementAttrib newTable = new CRestrictionElementAttrib(m_Database, Guid.NewGuid());
            newTable.Typ = ((CRestrictionElementAttrib)tableEx).Typ;
            newTable.Name = ((CRestrictionElementAttrib)tableEx).Name + " (Copy)";
            newTable.Description = ((CRestrictionElementAttrib)tableEx).Description;
            newTable.IsNewTable = true;
            newTable.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTable.AppID = m_Database.Session.CurrentAppID;
            AddValue(newTable);
            return newTable;
        }
        public override void RemoveValue(Guid objectID)
        {
            // Removal affects only the in-memory catalog; no database row is touched by this call.
            TablesEx.Remove(objectID);
        }
        public void AddValue(CDbTableEx tableEx)
        {
            // Only CRestrictionElementAttrib records pass the cast, and each is keyed by its
            // ObjectID.
            TablesEx.Add(((CRestrictionElementAttrib)tableEx).ObjectID, tableEx);
        }

        public override CAttribRestrictionElement GetAttribRestrictionElement(Guid objectID)
        {
            CDbTableEx tableEx = null;
            // A cached record supplies its own restriction element attribute; unknown IDs go to
            // the base class lookup.
            if (TablesEx.TryGetValue(objectID, out tableEx))
                return ((CRestrictionElementAttrib)tableEx).AttribRestrictionElement;
            else
                return base.GetAttribRestrictionElement(objectID);
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CRestrictionElementAttrib tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    // New records get their base object row first, then the new flag and the user
                    // and application IDs are cleared before the restriction element attribute is
                    // written, so the next save handles them as existing records.
                    CObject objectItem = new CObject(m_Database, tableEx.ObjectID);
                    objectItem.ObjectName = objectName;
                    objectItem.Update();

                    tableEx.IsNewTable = false;
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;
                    tableEx.AttribRestrictionElement.Update();
                }
                tableEx.AttribGeneral.Update();
            }

            foreach (Guid objID in DeleteObjects)
            {
                // Deletion here is soft: the general attribute gets IsObjectValid = false and is
                // updated, while the object row and its relations stay; IDs with no general
                // attribute are skipped.
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objID);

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
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                // Entries without a parent skip the relation step; for the rest the first opposite
                // relation is kept, retargeted to ParentID, or created when none exists.
                if (tableEx.ParentID != Guid.Empty)
                {
                    CRelationSet relationSet = m_Database.GetOppositeRelationSet(tableEx.ObjectID);
                    if (relationSet.Count > 0 && relationSet[0].ObjectID == tableEx.ParentID)       // kopierter Tabelleninhalt wurde nicht kopiert
                    {
                        relationSet[0].Update();
                    }
                    else if (relationSet.Count > 0 && relationSet[0].ObjectID != tableEx.ParentID)  // kopierter Tabelleninhalt wurde kopiert (verschoben, aber nicht kopiert)
                    {
                        relationSet[0].ObjectID = tableEx.ParentID;
                        relationSet[0].Update();
                    }
                    else                                                                            // neue kopierte Tabelleninhalt
                    {
                        CRelation relation = new CRelation(m_Database, tableEx.ParentID, tableEx.ObjectID, "ProductionFacility-ProductionFacility");
                        relation.Update();
                    }
                }
                // Every entry's general attribute is written, whether or not it has a parent.
                tableEx.AttribGeneral.Update();
            }
        }
    }
}
