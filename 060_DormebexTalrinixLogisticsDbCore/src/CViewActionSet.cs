/*
 * Loads rows of the viewAction view as CViewAction objects, and each constructor picks the SELECT
 * text that decides which rows arrive and in what order. The mandant, execution-mode and default
 * constructors keep only rows with IsObjectValid = 1, and the first two of these sort by Sequence
 * and then Name. The raw-text and TOP constructors add no such filter. Rows become objects only
 * when indexed, and FillData is a public alias for Populate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region "CViewActionSet"

	public class CViewActionSet : CDbSet
	{
        #region "Properties"
        /// <summary>
        /// Each access calls GetObject, which builds a new CViewAction from the row at nIndex.
        /// </summary>
        public CViewAction this[int nIndex]
        {
            get
            {
                return (CViewAction)GetObject(nIndex);
            }
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Get Object
        /// </summary>
        /// <param name="nIndex">IndexNumber</param>
        /// <returns>CTable</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // Reads DataSet.Tables[TableName], so the set must already hold that table. An index
            // past the row count throws from the Rows collection.
            CViewAction obj = new CViewAction(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }
		#endregion

        #region "Constructors"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        /// <param name="csSqlCommand">SqlCommand</param>
        public CViewActionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The caller's text is used as given, with no IsObjectValid filter or ordering added.
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        public CViewActionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName + " WHERE (IsObjectValid = 1)";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        public CViewActionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // Unlike the default constructor, this adds no IsObjectValid filter and no ORDER BY,
            // so which nCount rows come back is not fixed.
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewActionSet(CDatabase Database, Guid mandantID)
            : base(Database)
        {
            // The mandant GUID goes into the text in its default ToString form between single
            // quotes, and valid rows are sorted by Sequence, then Name.
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE MandantID='{0}' AND (IsObjectValid = 1) ORDER BY Sequence, Name", mandantID.ToString());
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewActionSet(CDatabase Database, Guid mandantID, ActionExecutionMode ExecutionMode)
            : base(Database)
        {
            // The enum is compared by its integer value: a mode whose value is 2 gives
            // ExecutionMode=2 in the WHERE clause.
            int nMode = (int)ExecutionMode;
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE MandantID='{0}' AND ExecutionMode={1} AND (IsObjectValid = 1) ORDER BY Sequence, Name", mandantID.ToString(), nMode.ToString());
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewActionSet(CDatabase Database, ActionExecutionMode ExecutionMode)
            : base(Database)
        {
            int nMode = (int)ExecutionMode;
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE ExecutionMode={0} AND (IsObjectValid = 1) ORDER BY Sequence, Name", nMode.ToString());
        }

        /// <summary>
        /// Fill data - same as Populate()
        /// </summary>
        public void FillData()
        {
            // Loading goes entirely through Populate. This method adds nothing before or after it.
            Populate();
        }

        protected override void Init()
        {
            base.Init();
            // The constructors put this name into their SELECT text, and GetObject uses it to find
            // the filled table.
            TableName = "viewAction";
        }
        #endregion
	}

	#endregion
}
