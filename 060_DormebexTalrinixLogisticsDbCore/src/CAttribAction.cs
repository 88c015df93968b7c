/*
 * Maps rows of tabAttribAction to typed properties and reads sets of such rows. CAttribAction
 * declares its five columns in Init and reaches each one through GetAttrib by the same name.
 * CAttribActionSet runs the command text it is given and, on each read, turns the row at an index
 * into a CAttribAction.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// One row of tabAttribAction: the order and the execution mode of an action object (viewAction shows them with
    /// the action's name).
    /// </summary>
    public class CAttribAction : CDbTable
    {
        public Guid AttribActionID
        {
            get { return GetAttrib("AttribActionID").Guid; }
            set { GetAttrib("AttribActionID").Guid = value; }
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

        /// <summary>False while the row holds no execution mode (NULL), e.g. for a new action.</summary>
        public bool ExecutionModeInitialized
        {
            // This tests the column for NULL instead of reading a number, so an unset mode can be
            // told apart before ExecutionMode is read.
            get { return !GetAttrib("ExecutionMode").IsNull; }
        }

        public ActionExecutionMode ExecutionMode
        {
            // The stored int is cast to the enum without a range check, so a number with no named
            // member comes through unchanged as that number.
            get { return (ActionExecutionMode)GetAttrib("ExecutionMode").Int; }
            set { GetAttrib("ExecutionMode").Int = (int)value; }
        }

        public Guid SFunction
        {
            get { return GetAttrib("SFunction").Guid; }
            set { GetAttrib("SFunction").Guid = value; }
        }

        public CAttribAction()
            : base()
        {
        }

        public CAttribAction(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>A new action row for the object.</summary>
        public CAttribAction(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // Each call makes a new key, so two actions built for one object are separate rows.
            // ObjectID ties the action to its owner.
            GetAttrib("AttribActionID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribAction";
            // These names must match the strings passed to GetAttrib above. AttribActionID is the
            // primary key and ObjectID a foreign key.
            AddAttrib(new CDbAttrib("AttribActionID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("Sequence", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExecutionMode", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SFunction", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }
    }

    public class CAttribActionSet : CDbSet
    {
        public new CAttribAction this[int nIndex]
        {
            get { return (CAttribAction)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Each call builds a new CAttribAction over the row at nIndex of the table named
            // TableName, so two reads of one index give two separate objects.
            return new CAttribAction(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        internal CAttribActionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The set keeps the text as given, and the constructor is internal, so only code in
            // this library supplies the query.
            CommandText = csSqlCommand;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribAction";
        }
    }
}
