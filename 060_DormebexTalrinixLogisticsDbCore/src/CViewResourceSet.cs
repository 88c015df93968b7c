/*
 * Reads rows of viewResource and wraps each one as a CViewResource by index. Unlike the table sets
 * in this namespace, most constructors here are public, including one that takes no database.
 * FillData gives outside callers a way to trigger loading.
 */
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewResourceSet : CDbSet
    {
        public CViewResource this[int nIndex]
        {
            get { return (CViewResource)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Builds a new CViewResource over row nIndex on every indexer read. The data set must
            // already contain a table named viewResource.
            CViewResource objectTrn = new CViewResource(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        public CViewResourceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Takes no database and sets neither CommandText nor a select command.
        /// </summary>
        public CViewResourceSet()
        {
   
        }

        public CViewResourceSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        public CViewResourceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }

        internal CViewResourceSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;      
        }

        /// <summary>
        /// A public entry point whose only action is to call Populate.
        /// </summary>
        public void FillData()
        {
            Populate();
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewResource";
        }
    }

}
