/*
 * Keeps an in-memory catalog of restriction attribute records keyed by object ID, loads it from
 * the database set when constructed, and writes it back on save. AddNewValue and AddNewCopiedValue
 * create records under a fresh Guid, mark them as new and stamp them with the current session's
 * user and application IDs, and AddValue files each record in TablesEx. SaveObjects persists every
 * catalog entry, creating the base object row for new ones, and then deletes the object IDs queued
 * in DeleteObjects together with their general attribute and opposite relations. SaveRelations
 * links each entry that has a ParentID to that parent.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RestrictionAttribMediator : BaseObjectMediator
    {
        public RestrictionAttribMediator(CDatabase Database, Guid type)
            : base(Database, type)
        {
            CRestrictionAttribSet attribSet = m_Database.GetRestrictionAttribSet();
            InitDictionaries(attribSet.Count);
            // Every record from the database set goes through AddValue, so loaded and newly
            // created records live in the same TablesEx dictionary.
            for (int i = 0; i < attribSet.Count; i++)
            {
                CRestrictionAttrib attrib = attribSet[i];
                AddValue(attrib);
            }
        }
        public override ICatalogItem AddNewValue(string name, Int32 type)
        {
            // Each call creates a separate record under a fresh Guid, so two calls with the same
            // name give two entries; IsNewTable and the user and application stamps stay set until
            // SaveObjects clears them.
            CRestrictionAttrib newTable = new CRestrictionAttrib(m_Database, Guid.NewGuid());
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
            // Typ and Description come from the source and " (Copy)" is appended to its name, so
            // "Limit A" becomes "Limit A (Copy)"; the source must be a CRestrictionAttrib or the
            // cast throws InvalidCastException, and ParentID is not taken over here.
            CRestrictionAttrib newTable = new CRestrictionAttrib(m_Database, Guid.NewGuid());
            newTable.Typ = ((CRestrictionAttrib)tableEx).Typ;
            newTable.Name = ((CRestrictionAttrib)tableEx).Name + " (Copy)";
            newTable.Description = ((CRestrictionAttrib)tableEx).Description;
            newTable.IsNewTable = true;
            newTable.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTable.AppID = m_Database.Session.CurrentAppID;
            AddValue(newTable);
            return newTable;
        }
        public override void RemoveValue(Guid objectID)
        {
            // Only the entry in TablesEx is dropped; this method issues no database delete.
            TablesEx.Remove(objectID);
        }
        public void AddValue(CDbTableEx tableEx)
        {
            // The cast means any other CDbTableEx type throws InvalidCastException here, and the
            // record's ObjectID becomes its key.
            TablesEx.Add(((CRestrictionAttrib)tableEx).ObjectID, tableEx);
        }

        public override CAttribRestriction GetAttribRestriction(Guid objectID)
        {
            // Answers from the cached record when the ID belongs to this catalog and falls back to
            // the base class lookup otherwise.
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
                return ((CRestrictionAttrib)tableEx).AttribRestriction;
            else
                return base.GetAttribRestriction(objectID);
        }

        public override void SaveObjects(string objectName)
        {
            // The foreach cast relies on every TablesEx value being a CRestrictionAttrib, which
            // the cast in AddValue enforces.
            foreach (CRestrictionAttrib tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    // A new record first gets its base object row with the given object name, then
                    // loses the new flag and its user and application stamps before its
                    // restriction attribute is written, so a later SaveObjects treats it as
                    // existing.
                    CObject objectItem = new CObject(m_Database, tableEx.ObjectID);
                    objectItem.ObjectName = objectName;
                    objectItem.Update();

                    tableEx.IsNewTable = false;
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;
                    tableEx.AttribRestriction.Update();
                }
                // General attributes are written for every entry, new or not.
                tableEx.AttribGeneral.Update();
            }

            foreach (Guid objID in DeleteObjects)
            {
                // Queued IDs with no object are skipped; for the rest the general attribute, then
                // every opposite relation, then the object itself are deleted, and the queue is
                // emptied after the loop.
                CObject objectItem = (CObject)m_Database.GetObject(objID);
                if (objectItem != null)
                {
                    CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objID);
                    if (attribGeneral != null)
                        attribGeneral.Delete();

                    CRelationSet relationSet = m_Database.GetOppositeRelationSet(objID);
                    for (int i = 0; i < relationSet.Count; i++)
                    {
                        relationSet[i].Delete();
                    }
                    objectItem.Delete();
                }
            }
            DeleteObjects.Clear();
        }

        public override void SaveRelations(string objectName)
        {
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                // Only entries with a parent take part, and only the first opposite relation is
                // looked at: it is re-saved when it already names ParentID, retargeted when it
                // names another object, and a new relation is created when there is none.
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
                // General attributes are written again for every entry, including those without a
                // parent.
                tableEx.AttribGeneral.Update();
            }
        }
    }
}
