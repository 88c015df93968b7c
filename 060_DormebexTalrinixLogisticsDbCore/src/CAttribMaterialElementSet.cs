/*
 * Loads tabAttribMaterialElement rows and hands them out as CAttribMaterialElement objects: the
 * constructor chosen fixes the query, and the indexer builds a new wrapper over the stored DataRow
 * on each call.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMaterialElementSet : CDbSet
    {
        public CAttribMaterialElement this[int nIndex]
        {
            get
            {
                return (CAttribMaterialElement)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Needs the set already filled so that a table named TableName exists; an nIndex
            // outside the row count fails in DataRowCollection.
            CAttribMaterialElement o = new CAttribMaterialElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribMaterialElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribMaterialElementSet(CDatabase Database)
            : base(Database)
        {
            // The query only names the right table if Init has set TableName before this body
            // runs.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribMaterialElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribMaterialElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribMaterialElement";
        }
    }
}
