/*
 * Maps rows of tabAttribProgressState to typed objects. CAttribProgressState declares its four
 * columns in Init and exposes them as properties that read and write through GetAttrib.
 * CAttribProgressStateSet holds SELECT text and wraps a loaded row on each index access.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribProgressState : CDbTable
    {
        public Guid AttribProgressStateID
        {
            get { return GetAttrib("AttribProgressStateID").Guid; }
            set { GetAttrib("AttribProgressStateID").Guid = value; }
        }
        
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
            
        public int Sequence
        {
            get { return GetAttrib("Sequence").Int; }
            set { GetAttrib("Sequence").Int = value; }
        }
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        /// <summary>
        /// A new record gets a random AttribProgressStateID and the caller's ObjectID, and Sequence
        /// starts at 0; Revision is not assigned here.
        /// </summary>
        public CAttribProgressState(CDatabase Database, Guid ObjectID) : base(Database)
        {
            GetAttrib("AttribProgressStateID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }
        /// <summary>
        /// Wraps an existing DataRow, passing bPopulate to the base constructor, and applies no
        /// defaults.
        /// </summary>
        public CAttribProgressState(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {

        }
        public void DefaultValues()
        {
            Sequence = 0;
        }
        /// <summary>
        /// Every GetAttrib lookup by name depends on the column names registered here, so they must
        /// match the strings used in the properties.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribProgressState";
            AddAttrib(new CDbAttrib("AttribProgressStateID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Sequence", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
    public class CAttribProgressStateSet : CDbSet
    {
        public CAttribProgressState this[int nIndex]
        {
            get { return (CAttribProgressState)this.GetObject(nIndex); }
        }    
        internal override CDbTable GetObject(int nIndex)
        {
            // Each call builds a new object from row nIndex of the loaded table, so two reads of
            // one index give separate instances.
            CAttribProgressState obj = new CAttribProgressState(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }
        internal CAttribProgressStateSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }
        internal CAttribProgressStateSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribProgressStateSet(CDatabase Database, int nCount) : base(Database)
        {
            // TableName is joined into the format string first, then {0} is replaced: nCount 10
            // gives SELECT TOP 10 * FROM tabAttribProgressState.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribProgressState";
        }
    }
}
