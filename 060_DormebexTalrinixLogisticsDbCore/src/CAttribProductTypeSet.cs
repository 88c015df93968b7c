/*
 * Provides a set over tabAttribProductType whose indexer turns each loaded row into a
 * CAttribProductType. Its query comes from given SQL text, a plain or TOP-limited SELECT, or a
 * ready IDbCommand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribProductTypeSet : CDbSet
    {
        public CAttribProductType this[int nIndex]
        {
            get { return (CAttribProductType)this.GetObject(nIndex); }
        }
        internal override CDbTable GetObject(int nIndex)
        {
            // A new object is built on every call from the row at nIndex, so repeated reads never
            // return the same instance.
            CAttribProductType obj = new CAttribProductType(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }
        internal CAttribProductTypeSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribProductTypeSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribProductTypeSet(CDatabase Database, int nCount) : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribProductTypeSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // Stores the supplied command object directly rather than setting CommandText.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribProductType";
        }
    } 
}
