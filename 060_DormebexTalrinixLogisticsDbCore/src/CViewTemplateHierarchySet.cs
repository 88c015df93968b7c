/*
 * Fetches the hierarchy below a root object by calling the stored procedure dbo.GetHierarchy, and
 * exposes each result row as a CViewTemplateHierarchyElement. InitData has to run before the
 * indexer is used. It installs the procedure call as the select command and runs Populate. The
 * rows are then read from the table named by TableName, which Init sets to viewMaterialElement.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewTemplateHierarchySet : CDbSet
	{
        public CViewTemplateHierarchyElement this[int nIndex] 
		{
            get { return (CViewTemplateHierarchyElement) GetObject (nIndex); }
		}
		
		internal override CDbTable GetObject (int nIndex)
        {
            // Each access builds a new element over row nIndex, so repeated reads do not return
            // the same instance.
            CViewTemplateHierarchyElement Set = new CViewTemplateHierarchyElement (Database, 
                                           DataSet.Tables[TableName].Rows[nIndex], 
                                           true);
            return Set;
		}

        public CViewTemplateHierarchySet (CDatabase db) : base ( db ) {}

        //---------------------------------------------------------------------
        /// <remarks>
        /// Überladene Methode im CDbSet<br>
        /// </remarks>
        protected override void Init() 
        {
            base.Init();

            TableName = "viewMaterialElement";
        }
		

        public bool InitData(System.Guid root) 
        {
            System.Data.IDbCommand sqlCommand = CDbConnection.NewSqlCommand(this.Database);
            sqlCommand.CommandType = CommandType.StoredProcedure;
            sqlCommand.CommandText = "dbo." + "GetHierarchy";
            // The root GUID is passed as a typed UniqueIdentifier parameter, not concatenated into
            // the command text.
            sqlCommand.Parameters.Add(CDbConnection.NewSqlParameter("@root", SqlDbType.UniqueIdentifier, root));
            // Storing the procedure command as the set's select command is what makes the
            // following Populate run GetHierarchy.
            this.objSelectCommand = sqlCommand;

            this.Populate();

            // Returns true whenever the method returns at all; there is no false path.
            return true;
        }
	}
}
