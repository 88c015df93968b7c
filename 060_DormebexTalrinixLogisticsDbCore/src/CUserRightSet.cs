/*
 * Loads rows of the viewUserRight view with the query its constructor sets and hands each out as a
 * CUserRight by index.
 */
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region USERRIGHTSET

    public class CUserRightSet : CDbSet
    {
        #region Properties

        #region Indexer

        public CUserRight this[int nIndex]
        {
            get
            {
                return (CUserRight)GetObject(nIndex);
            }
        }

        #endregion    // Indexer

        #endregion    // Properties

        #region Internal Methods

        /// <summary>
        /// Builds a new CUserRight from row nIndex of the loaded table on every call; the rows must
        /// already be filled.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CUserRight userRight = new CUserRight(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return userRight;
        }

        #endregion    // Internal Methods

        #region Constructor

        /// <summary>
        /// Takes the caller's SQL text as it stands.
        /// </summary>
        internal CUserRightSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CUserRightSet(CDatabase Database) : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// The count is formatted into the query, so an nCount of 5 gives SELECT TOP 5 * FROM
        /// followed by TableName.
        /// </summary>
        internal CUserRightSet(CDatabase Database, int nCount) : base (Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        #endregion

        #region Initialization

        protected override void Init()
        {
            base.Init();

            TableName = "viewUserRight";
        }

        #endregion
    }

    #endregion
}
