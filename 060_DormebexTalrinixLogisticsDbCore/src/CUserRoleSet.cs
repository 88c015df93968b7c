/*
 * Loads rows of the viewUserRole view and hands each out as a CUserRole by index. AddRecord,
 * UpdateRecord and DeleteRecord wrap a given row in a CUserRole and call its Update or Delete,
 * which as CUserRole stands throw NotSupportedException out to the caller.
 */
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region USERROLESET

    public class CUserRoleSet : CDbSet
    {
        #region Properties

        #region Indexer

        public CUserRole this[int nIndex]
        {
            get
            {
                return (CUserRole)GetObject(nIndex);
            }
        }

        #endregion    // Indexer

        #endregion    // Properties

        #region Internal Methods

        /// <summary>
        /// Builds a new CUserRole from row nIndex of the loaded table on each call.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CUserRole userRole = new CUserRole(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return userRole;
        }

        #endregion    // Internal Methods

        #region Constructor

        internal CUserRoleSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CUserRoleSet(CDatabase Database) : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// nCount is formatted into the query as the TOP count.
        /// </summary>
        internal CUserRoleSet(CDatabase Database, int nCount) : base (Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        #endregion

        #region Initialization

        protected override void Init()
        {
            base.Init();

            TableName = "viewUserRole";
        }

        #endregion

        /// <summary>
        /// Marks the wrapped row changed and not populated before Update, then writes the object's
        /// ObjectID back into the row.
        /// </summary>
        public override void AddRecord(DataRow row)
        {
            CUserRole userRole = new CUserRole(Database, row, true);
            userRole.SetChangedStatus(true);
            userRole.IsPopulated = false;
            userRole.Update();
            row["ObjectID"] = userRole.ObjectID;
        }

        /// <summary>
        /// Marks the wrapped row changed before Update but, unlike AddRecord, leaves IsPopulated as
        /// construction set it.
        /// </summary>
        public override void UpdateRecord(DataRow row)
        {
            CUserRole userRole = new CUserRole(Database, row, true);
            userRole.SetChangedStatus(true);
            userRole.Update();
        }

        public override void DeleteRecord(DataRow row)
        {
            CUserRole userRole = new CUserRole(Database, row, true);
            userRole.Delete();
        }
    }

    #endregion
}
