/*
 * Maps one row of tabAttribProposalValue, which holds a byte array tied to an ObjectID and a
 * FreeAttribID; each column is reached by name through GetAttrib. A constructor either wraps a
 * loaded DataRow, addresses an existing record by its ID, or creates a new record with a fresh ID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    // -------------------------------------------------------------------------
    // ---------------------------- CAttribProposalValue -----------------------
    // -------------------------------------------------------------------------
    public class CAttribProposalValue : CDbTable
    {
        public Guid AttribProposalValueID
        {
            get { return GetAttrib("AttribProposalValueID").Guid; }
            set { GetAttrib("AttribProposalValueID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public byte[] Value
        {
            get { return GetAttrib("Value").Binary; }
            set { GetAttrib("Value").Binary = value; }
        }

        public Guid FreeAttribID
        {
            get { return GetAttrib("FreeAttribID").Guid; }
            set { GetAttrib("FreeAttribID").Guid = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        /// <summary>
        /// Passes no database to the base class, and nothing here assigns any column.
        /// </summary>
        public CAttribProposalValue()
        {
        }

        public CAttribProposalValue(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Sets only the ID column; the other columns keep whatever the base class starts them
        /// with.
        /// </summary>
        public CAttribProposalValue(CDatabase Database, Guid AttribProposalValueID)
            : base(Database)
        {
            GetAttrib("AttribProposalValueID").Guid = AttribProposalValueID;
        }

        /// <summary>
        /// Generates a new AttribProposalValueID on each call, so two calls with equal arguments
        /// produce two distinct records; Revision is not set.
        /// </summary>
        public CAttribProposalValue(CDatabase Database, Guid ObjectID, byte[] Value, Guid FreeAttribID)
            : base(Database)
        {
            GetAttrib("AttribProposalValueID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Value").Binary = Value;
            GetAttrib("FreeAttribID").Guid = FreeAttribID;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribProposalValue";
            AddAttrib(new CDbAttrib("AttribProposalValueID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Value is registered as VarBinary, which matches the byte[] that the Value property
            // reads and writes through Binary.
            AddAttrib(new CDbAttrib("Value", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

    }
}
