/*
 * Lists rows of viewRestrictionElement. Each constructor only chooses the select command: caller
 * SQL, all rows, the first nCount rows, or a prepared IDbCommand. The indexer wraps the requested
 * row of the filled DataSet in a new CRestrictionElementAttrib.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;

    public class CRestrictionElementAttribSet : CDbSet
    {
        public CRestrictionElementAttrib this[int nIndex]
        {
            get
            {
                // Each access builds a fresh wrapper, so reading the same index twice yields two
                // distinct instances over the same DataRow.
                return (CRestrictionElementAttrib)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CRestrictionElementAttrib CRestrictionElementAttrib = new CRestrictionElementAttrib(
                Database,DataSet.Tables[TableName].Rows[nIndex],true);
            return CRestrictionElementAttrib;
        }

        internal CRestrictionElementAttribSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        internal CRestrictionElementAttribSet(CDatabase Database)
            : base(Database)
        {
            // Selects every column of every row in the view named by TableName.
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CRestrictionElementAttribSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 10 the text becomes SELECT TOP 10 * FROM followed by the view name.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CRestrictionElementAttribSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // A prepared command is stored as the select command directly, and CommandText is left
            // unset.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewRestrictionElement";
        }
    }
}
