/*
 * Loads rows of the viewComplexity view into a DataSet and hands them out as CViewComplexity
 * objects. The constructors only set CommandText. FillData runs it through Populate, and the
 * indexer then wraps row nIndex of the table named by TableName.
 */
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewComplexitySet : CDbSet
	{
        public CViewComplexity this[int nIndex] 
		{
            get { return (CViewComplexity) GetObject (nIndex); }
		}
		
		internal override CDbTable GetObject (int nIndex)
        {
            // A new wrapper is created on every access, so two reads of the same index give two
            // separate objects over the same DataRow.
            CViewComplexity Set = new CViewComplexity (Database, 
                                           DataSet.Tables[TableName].Rows[nIndex], 
                                           true);
            return Set;
		}
        public CViewComplexitySet (CDatabase Database, string csSqlCommand) : base ( Database ) 
		{
            CommandText = csSqlCommand; 
		}

        public CViewComplexitySet (CDatabase Database) : base ( Database ) 
        {CommandText = "SELECT * FROM " + TableName;}

        /// <summary>
        /// nCount is concatenated into the SQL text. For example, 5 yields "SELECT TOP 5 * FROM "
        /// followed by TableName.
        /// </summary>
        public CViewComplexitySet (CDatabase Database, int nCount) : base ( Database ) 
        {CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;}

        public void FillData()
        {
            Populate();
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Setzt Tabellen-Name
        /// </summary>        
        /// <remarks>
        /// Member von CDbSet<br>
        /// V => 2,03
        /// </remarks>
        protected override void Init() 
        {
            base.Init();

            TableName = "viewComplexity";
        }
	}
}
