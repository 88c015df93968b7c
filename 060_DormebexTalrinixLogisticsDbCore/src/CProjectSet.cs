/*
 * Loads viewProject rows as CProject objects, sorted by Name in the default and TOP n queries. It
 * offers two lookups on the loaded table: a project's name by ID, and reordering a list of project
 * IDs to match the row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CProjectSet.
    /// </summary>
    /// 
    public class CProjectSet : CDbSet
    {
        public CProject this[int nIndex]
        {
            get
            {
                return (CProject)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            CProject DbItem = new CProject(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CProjectSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CProjectSet(CDatabase Database)
            : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName + " ORDER BY Name";
        }
        internal CProjectSet(CDatabase Database, int nCount)
            : base(Database)
        {
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName + " ORDER BY Name", nCount);
        }
        internal CProjectSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "viewProject";
        }

        public string GetProjectName(Guid projectID)
        {
            // DataTable.Select filters the first table on the ID's string form. Anything other
            // than exactly one match throws, so an unknown or duplicated ID fails.
            DataRow[] drs = DataSet.Tables[0].Select("(ObjectID ='" + projectID.ToString() + "')");
            if(drs.Length != 1)
            {
                throw new InvalidOperationException("The selected project doesn't exist!");
            }
            return CDbTools.GetSafeStringEmpty(drs[0]["Name"]);
        }

        /// <summary>
        /// Reorders projectIDs in place to follow the loaded row order. For example, input [C, A]
        /// with rows ordered A, B, C becomes [A, C]; lists shorter than two are returned untouched.
        /// </summary>
        public void SortProjects(List<Guid> projectIDs)
        {
            if (projectIDs.Count < 2)
            {
                return;
            }
            List<Guid> others = new List<Guid>(projectIDs.Count);
            Guid gd;
            foreach(DataRow dr in DataSet.Tables[0].Rows)
            {
                gd = CDbTools.GetSafeGuid(dr["ObjectID"]);
                if (projectIDs.Contains(gd))
                {
                    others.Add(gd); 
                }
            }
            // A count mismatch means an ID missing from the table or listed twice; for example,
            // [A, A] collects only one A. The throw happens before projectIDs is changed, so the
            // caller's list keeps its old order.
            if(projectIDs.Count != others.Count)
            {
                throw new InvalidOperationException("Wrong IDs!");
            }

            projectIDs.Clear();
            projectIDs.AddRange(others);
            others.Clear();
        }
    }
}
