/*
 * Lists rows of viewShiftDef. The select command is chosen by constructor: caller SQL, all rows,
 * the first nCount rows, or a prepared IDbCommand. Each indexer access turns the requested DataSet
 * row into a new CShiftDef.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;

    public class CShiftDefSet : CDbSet
    {
        #region Constructor and Properties
        public CShiftDef this[int nIndex]
        {
            get
            {
                return (CShiftDef)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // A new wrapper is built per call, so its ShiftLength and cached AttribShift start
            // empty each time.
            CShiftDef ShiftDef = new CShiftDef(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return ShiftDef;
        }

        internal CShiftDefSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CShiftDefSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CShiftDefSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 3 the command is SELECT TOP 3 * FROM followed by the view name.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CShiftDefSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // A prepared command replaces text building; CommandText is left unset.
            objSelectCommand = cmd;
        }

        #endregion

        protected override void Init()
        {
            base.Init();

            TableName = "viewShiftDef";
        }

    }
}
