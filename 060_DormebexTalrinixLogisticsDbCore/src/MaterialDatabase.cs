/*
 * Opens a database on another database's session with ReadUncommitted isolation and lets callers
 * hold back the end of a transaction. While ProtectTransaction is true, Commit and Abort do
 * nothing, so the transaction stays open for later work.
 */
using System;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class MaterialDatabase : CDatabase
    {
        public MaterialDatabase(CDatabase source)
            : base(source.Session)
        {
            ProtectTransaction = false;
            IsoLevel = System.Data.IsolationLevel.ReadUncommitted;
        }

        public bool ProtectTransaction { get; set; }

        public override void Commit()
        {
            if (!ProtectTransaction)
                base.Commit();
        }

        public override void Abort()
        {
            if (!ProtectTransaction)
                base.Abort();
        }

        public Guid GetMaterialCatalogLock()
        {
            // The mandant id is written into the query text; when the lookup finds no
            // MaterialCatalogLock relation for it, Guid.Empty is returned.
            CRelation relation = GetRelation(string.Format(@"SELECT tr.RelationID, tr.ObjectID, tr.RelationObjectID, tr.RelationName from  tabRelation tr 
	                                JOIN tabObject tob ON tr.RelationObjectID = tob.ObjectID 
	                                WHERE tob.ObjectName='MaterialCatalogLock'
	                                AND  tr.RelationName = 'Mandant-Object'
	                                AND tr.ObjectID = '{0}'", CurrentTIMMandant));
            if (relation != null)
                return relation.RelationObjectID;

            return Guid.Empty;
        }
    }
}
