/*
 * Loads rows of tabAttribRelationTaskDependency through the CDbSet base and hands them out by
 * index as CAttribRelationTaskDependency wrappers. The constructors differ only in how rows are
 * selected: by SQL text they build or receive, or by a ready command.
 */
using System;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribRelationTaskDependencySet : CDbSet
    {

        public CAttribRelationTaskDependency this[int nIndex]
        {
            get { return (CAttribRelationTaskDependency)GetObject(nIndex); }
        }

        /// <summary>
        /// Each call builds a new wrapper over row nIndex of the loaded table, so the indexer
        /// returns a distinct object on every access.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribRelationTaskDependency o = new CAttribRelationTaskDependency(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribRelationTaskDependencySet(CDatabase Database, String csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribRelationTaskDependencySet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribRelationTaskDependencySet(CDatabase Database, Int32 nCount)
            : base(Database)
        {
            // TableName is joined in before formatting, so only the count fills {0}. With nCount
            // 25 the text becomes SELECT TOP 25 * FROM tabAttribRelationTaskDependency.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribRelationTaskDependencySet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The given command becomes the select command as it is; CommandText is not set on
            // this path.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRelationTaskDependency";
        }
    }
}
