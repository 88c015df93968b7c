/*
 * Tracks which SFunction an action is linked to through a "SFunction-Action" relation, whose
 * ObjectID is the SFunction. The constructor reads the current link into SFunctionID, and callers
 * may change that value. SaveObjects then reconciles the database: Guid.Empty removes the link;
 * any other ID updates the existing relation or creates one.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Services;
using Microsoft.SqlServer.Types;
using Dormebex.Talrinix.Logistics.Resources;
namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class SFunctionConnectionMediator
    {
        private Guid actionID = Guid.Empty;
        private Guid sfunctionID = Guid.Empty;
        private CDatabase m_Database;
        public Guid SFunctionID
        {
            get { return sfunctionID; }
            set { sfunctionID = value; }
        }
        public SFunctionConnectionMediator(CDatabase Database, Guid _actionID)
        {
            m_Database = Database;
            actionID = _actionID;

            CRelationSet relationSet = Database.GetOppositeRelationSet(actionID, "SFunction-Action");
            if (relationSet != null && relationSet.Count > 0)
            {
                // Only the first relation is used; SFunctionID stays Guid.Empty when there is
                // none.
                sfunctionID = relationSet[0].ObjectID;
            }
        }

        public void SaveObjects()
        {
            // The relation is read again at save time rather than reused from construction.
            CRelationSet relationSet = m_Database.GetOppositeRelationSet(actionID, "SFunction-Action");
            if (sfunctionID == Guid.Empty)
            {
                if (relationSet == null || relationSet.Count == 0)
                {
                    return;
                }
                // Only the first relation is deleted.
                relationSet[0].Delete();
                relationSet = null;
                return;
            }

            CRelation conn;

            if (relationSet == null || relationSet.Count == 0)
            {
                // The new relation puts the SFunction as ObjectID and the action as the related
                // object.
                conn = new CRelation(m_Database, sfunctionID, actionID, "SFunction-Action");
            }
            else
            {
                conn = relationSet[0];
                conn.ObjectID = sfunctionID;
            }
            conn.Update();
        }
    }
}
