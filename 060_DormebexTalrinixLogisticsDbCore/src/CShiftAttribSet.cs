/*
 * Lists rows of viewShiftBedFullDescription. Each constructor only sets the select command: caller
 * SQL, all rows, the first nCount rows, or a prepared IDbCommand. The indexer wraps the requested
 * DataSet row in a new CShiftAttrib.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;

    public class CShiftAttribSet : CDbSet
    {
        #region Constructor and Properties
        public CShiftAttrib this[int nIndex]
        {
            get
            {
                // Each access creates a new wrapper, so no instance is shared between reads of the
                // same index.
                return (CShiftAttrib)GetObject(nIndex);
            }
        }
        internal override CDbTable GetObject(int nIndex)
        {
            CShiftAttrib objShiftAttrib = new CShiftAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objShiftAttrib;
        }

        internal CShiftAttribSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        internal CShiftAttribSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CShiftAttribSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 20 the command is SELECT TOP 20 * FROM followed by the view name.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CShiftAttribSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // A prepared command is used as the select command directly, and CommandText is left
            // unset.
            objSelectCommand = cmd;
        }
        #endregion

        protected override void Init()
        {
            base.Init();
            TableName = "viewShiftBedFullDescription";
        }
    }
}
