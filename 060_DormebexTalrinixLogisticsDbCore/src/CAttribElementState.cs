/*
 * Maps one row of tabAttribElementState, which links an object ID to a state GUID with a revision
 * number. A matching set type queries that table and wraps each returned row on demand. Records
 * are built from a DataRow when loaded, or by constructors that set only key values when created
 * in code. Init declares the columns that the property accessors look up by name.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementState : CDbTable
    {
        public Guid AttribElementStateID
        {
            get { return GetAttrib("AttribElementStateID").Guid; }
            set { GetAttrib("AttribElementStateID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid State
        {
            get { return GetAttrib("State").Guid; }
            set { GetAttrib("State").Guid = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        public CAttribElementState()
        { }

		/// <summary>
		/// Construct existing element from table
		/// </summary>
		public CAttribElementState(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
		{}

        /// <summary>
        /// Creates a new state record with a fresh AttribElementStateID on every call; Revision is
        /// left unassigned.
        /// </summary>
        public CAttribElementState(CDatabase Database, Guid objectID, Guid state)
            : base(Database)
        {
            AttribElementStateID = Guid.NewGuid();
            ObjectID = objectID;
            State = state;
        }

        /// <summary>
        /// Sets only the ID; ObjectID, State and Revision stay unassigned until written through
        /// their properties.
        /// </summary>
        public CAttribElementState(CDatabase Database, Guid attribElementStateID) : base(Database)
		{
            GetAttrib("AttribElementStateID").Guid = attribElementStateID;
		}

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribElementState";
            // Each name must match the string used in the matching property, because every
            // accessor looks its attribute up by that name.
            AddAttrib(new CDbAttrib("AttribElementStateID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
            AddAttrib(new CDbAttrib("State", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB));
        }
	}

    public class CAttribElementStateSet : CDbSet
    {
        /// <summary>
        /// GetObject wraps the row in a new record on each read, so repeated reads of one index
        /// return separate instances.
        /// </summary>
        public CAttribElementState this[int nIndex]
        {
            get { return (CAttribElementState)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribElementState Res = new CAttribElementState(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Res;
        }

        internal CAttribElementStateSet(CDatabase Database, string csSqlCommand): base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribElementStateSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribElementStateSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount 20 gives SELECT TOP 20 * FROM tabAttribElementState; the table name is joined
            // in before formatting.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribElementStateSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribElementState";
        }
    }
}
