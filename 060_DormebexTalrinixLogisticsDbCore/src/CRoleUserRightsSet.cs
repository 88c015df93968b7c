/*
 * Lists rows of viewRoleUserRights. The select command is chosen by constructor: caller SQL, all
 * rows, or the first nCount rows. Each indexer access turns the requested DataSet row into a new
 * CRoleUserRights.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;


    public class CRoleUserRightsSet : CDbSet
    {
        public  CRoleUserRights this[int nIndex] 
        {
            get 
            {
                return (CRoleUserRights)GetObject(nIndex);
            }
        }
        internal override CDbTable GetObject(int nIndex)
        {
            // Indexes the DataSet table named by TableName; an index outside its rows makes the
            // DataRowCollection indexer throw.
            CRoleUserRights roleUserRights = new CRoleUserRights(Database,DataSet.Tables[TableName].Rows[nIndex],true);
            return roleUserRights;
        }

        internal CRoleUserRightsSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        internal CRoleUserRightsSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CRoleUserRightsSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 5 the command is SELECT TOP 5 * FROM followed by the view name.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewRoleUserRights";
        }
    }
}
