/*
 * Selects rows of tabAttribMaterialList and returns each as a CAttribMaterialList, built fresh
 * over the loaded DataRow whenever the indexer is read; the constructor used sets the query.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMaterialListSet : CDbSet
    {
        public CAttribMaterialList this[int nIndex]
        {
            get
            {
                return (CAttribMaterialList)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Fails if the set has not been filled yet or if nIndex is outside the loaded rows.
            CAttribMaterialList o = new CAttribMaterialList(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribMaterialListSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribMaterialListSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribMaterialListSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is put into the text as given, so 5 gives SELECT TOP 5 * FROM
            // tabAttribMaterialList.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribMaterialListSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribMaterialList";
        }
    }
}
