/*
 * Manages the "ProductionFacility-Shift" relations of one production facility, keyed by shift ID.
 * A second map holds a flag per shift saying whether the link should exist. Loaded relations start
 * flagged true and added ones start false. SetShiftConnection changes the flag only for shifts
 * already present. SaveObjects calls Update for flagged-true relations and Delete for
 * flagged-false ones, so a relation added with AddNewValue must be switched on with
 * SetShiftConnection(shiftID, true) before saving.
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
    public class ShiftConnectionMediator
    {
        private Dictionary<Guid, CRelation> m_Dictionary;
        /// <summary>
        /// true means write the relation on save, false means delete it.
        /// </summary>
        private Dictionary<Guid, bool> m_RelationValid;
        private CDatabase m_Database;
        public Dictionary<Guid, CRelation> Dictionary
        {
            get { return m_Dictionary; }
        }

        public ShiftConnectionMediator(CDatabase Database, Guid ProductionFacilityID)
        {
            m_Database = Database;
            CRelationSet relSet = Database.GetRelationSet(ProductionFacilityID, "ProductionFacility-Shift");
            m_Dictionary = new Dictionary<Guid, CRelation>(relSet.Count);
            m_RelationValid = new Dictionary<Guid, bool>(relSet.Count);
            for (int i = 0; i < relSet.Count; i++)
            {
                CRelation relation = relSet[i];
                m_Dictionary.Add(relation.RelationObjectID, relation);
                m_RelationValid.Add(relation.RelationObjectID, true);
            }
        }

        public CDbTable  AddNewValue(Guid ProductionFacilityID, Guid ShiftID)
        {
            CRelation relation = new CRelation(m_Database, ProductionFacilityID, ShiftID, "ProductionFacility-Shift");
            // Dictionary.Add throws ArgumentException if this shift is already present.
            m_Dictionary.Add(ShiftID, relation);
            // A new link starts off and is deleted on save unless it is switched on.
            m_RelationValid.Add(ShiftID, false);
            return relation;
        }

        public CRelation GetRelation(Guid pfID, Guid shiftID)
        {
            CRelation conn = null;
            if (m_Dictionary.TryGetValue(shiftID, out conn))
            {
                // Returns the relation only if it belongs to facility pfID; otherwise null.
                if (conn.ObjectID == pfID)
                {
                    return conn;
                }
                return null;
            }
            return null;
        }

        public bool GetShiftConnection(Guid objectID)
        {
            bool exists = false;
            // Returns false for a shift that has no entry.
            if (m_RelationValid.TryGetValue(objectID, out exists))
            {
                return exists;
            }
            return false;
        }

        public void SetShiftConnection(Guid objectID, bool connection)
        {
            bool exists = false;
            // An unknown ID is ignored, so this cannot create a link; only AddNewValue can.
            // Removing and re-adding the entry simply replaces its flag.
            if (m_RelationValid.TryGetValue(objectID, out exists))
            {
                exists = connection;
                m_RelationValid.Remove(objectID);
                m_RelationValid.Add(objectID, exists);
            }
        }
        public void SaveObjects()
        {
            bool del_pu = false;
            foreach (CRelation tabEx in m_Dictionary.Values)
            {
                del_pu = false;
                // The flag is looked up by the relation's RelationObjectID; a relation with no
                // flag is skipped. Entries stay in both maps after saving.
                if (m_RelationValid.TryGetValue(tabEx.RelationObjectID, out del_pu))
                {
                    if (del_pu)
                    {
                        tabEx.Update();
                    }
                    else
                    {
                        tabEx.Delete();
                    }
                }
            }
        }
        
    }
}
