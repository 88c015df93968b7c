/*
 * Set over viewRestrictions, the view that CRestrictionAttrib maps, returning a new
 * CRestrictionAttrib for each indexed row. The constructors choose between the whole view, the
 * first n rows, caller SQL and a caller-built command.
 */
using System.Data;
// log_def_58
namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CRestrictionAttribSet.
    /// </summary>
    /// 
    public class CRestrictionAttribSet : CDbSet
    {
        public CRestrictionAttrib this[int nIndex]
        {
            get
            {
                return (CRestrictionAttrib)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            // The row at nIndex is wrapped afresh and populated on every call.
            CRestrictionAttrib DbItem = new CRestrictionAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CRestrictionAttribSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CRestrictionAttribSet(CDatabase Database)
            : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName;
        }
        internal CRestrictionAttribSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 20 this produces SELECT TOP 20 * FROM viewRestrictions.
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CRestrictionAttribSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "viewRestrictions";
        }
    }
}
