/*
 * Selects rows of tabAttribMatrixElement and returns each through the indexer as a new
 * CAttribMatrixElement, so each wrapper has its own matrix cache over the shared DataRow.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMatrixElementSet : CDbSet
    {
        public CAttribMatrixElement this[int nIndex]
        {
            get
            {
                return (CAttribMatrixElement)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Two reads of the same index return different objects, so matrix edits made on one
            // are not seen through the other until saved and reloaded.
            CAttribMatrixElement o = new CAttribMatrixElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribMatrixElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribMatrixElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribMatrixElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 3 this gives SELECT TOP 3 * FROM tabAttribMatrixElement.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribMatrixElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribMatrixElement";
        }
    }
}
