/*
 * Loads rows of tabAttribResource and hands them out as CAttribResource objects by index. A set is
 * built from raw SQL text, a full select, a TOP n select or a prepared IDbCommand. Each indexer
 * read constructs a new CAttribResource from the matching row of the filled data set.
 */
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribResourceSet : CDbSet
    {
        public CAttribResource this[int nIndex]
        {
            get { return (CAttribResource)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribResource objectTrn = new CAttribResource(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribResourceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribResourceSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribResourceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }

        internal CAttribResourceSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // Stores the caller's command as the select command. CommandText stays unset on this
            // path.
            objSelectCommand = cmd;      
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribResource";
        }
    }
}
