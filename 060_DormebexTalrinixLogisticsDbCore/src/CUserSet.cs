/*
 * Loads rows of the viewUser view with the query its constructor sets and hands each out as a
 * CUser by index.
 */
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region USERSET

    public class CUserSet : CDbSet
    {
        #region Properties

        #region Indexer

        public CUser this[int nIndex]
        {
            get
            {
                return (CUser)GetObject(nIndex);
            }
        }

        #endregion    // Indexer

        #endregion    // Properties

        #region Internal Methods

        /// <summary>
        /// Builds a new CUser from row nIndex of the loaded table on every call; the rows must
        /// already be filled.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CUser user = new CUser(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return user;
        }

        #endregion    // Internal Methods

        #region Constructor

        /// <summary>
        /// Uses the caller's SQL text as it stands.
        /// </summary>
        internal CUserSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CUserSet(CDatabase Database) : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// An nCount of 10 gives SELECT TOP 10 * FROM followed by TableName.
        /// </summary>
        internal CUserSet(CDatabase Database, int nCount) : base (Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        #endregion

        #region Initialization

        protected override void Init()
        {
            base.Init();

            TableName = "viewUser";
        }

        #endregion
    }

    #endregion
}
