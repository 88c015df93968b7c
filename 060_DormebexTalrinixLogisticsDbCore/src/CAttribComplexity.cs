/*
 * Maps one row of tabAttribComplexity onto typed properties backed by attributes that Init
 * registers by name: a Sequence and a Revision, linked to an ObjectID. The ObjectID constructor
 * creates a new record with a generated key and then applies DefaultValues. The DataRow
 * constructor wraps a loaded row and leaves its stored values alone.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribComplexity : CDbTable
    {
        public System.Guid AttribComplexityID
        {
            get { return GetAttrib ("AttribComplexityID").Guid; }
            set { GetAttrib ("AttribComplexityID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public int Sequence
        {
            get { return GetAttrib ("Sequence").Int; }
            set { GetAttrib ("Sequence").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }
        public CAttribComplexity (CDatabase Database, Guid ObjectID)
            : base (Database)
        {
            GetAttrib ("AttribComplexityID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            // Runs after the key and ObjectID are set. Only Sequence gets a default (0), so
            // Revision keeps its initial value.
            DefaultValues ();
        }

        public CAttribComplexity (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Public, so a caller can also reset Sequence to 0 on a loaded record; no other attribute
        /// is touched.
        /// </summary>
        public void DefaultValues ()
        {
            Sequence = 0;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribComplexity";
            // As in tabAttribCommunicationApp, ObjectID carries the PKEY flag and the record's own
            // ID carries the FKEY flag.
            AddAttrib (new CDbAttrib ("AttribComplexityID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("Sequence", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
