#if !__MOBILE__
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Types;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{

    /// <summary>
    /// for documentation see CAttribScanSet.cs
    /// </summary>
    public class CAttribCommConnectionSet : CDbSet
    {

        public CAttribCommConnection this[int nIndex]
        {
            get
            {
                return (CAttribCommConnection)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribCommConnection CAttribCommConnection = new CAttribCommConnection(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return CAttribCommConnection;
        }

        internal CAttribCommConnectionSet(CDatabase Database,
                       string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribCommConnectionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribCommConnectionSet(CDatabase Database,
                   int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribCommConnectionSet(CDatabase Database,
                       IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribCommConnection";
        }
    }
}
#endif
