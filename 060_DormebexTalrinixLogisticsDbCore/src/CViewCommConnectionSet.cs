/*
 * Selects rows from viewCommConnection and returns each as a CViewCommConnection built from its
 * row. The query can cover all rows, the first N, those for one CommObjectID, or a caller's own
 * text. The constructors are internal, so sets are created only within this assembly.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewCommConnectionSet : CDbSet
    {
        #region Public Properties
        public CViewCommConnection this[int nIndex]
        {
            get { return (CViewCommConnection)GetObject(nIndex); }
        }
        #endregion Public Properties
        #region CDbSet overrides
        /// <summary>
        /// A new CViewCommConnection on each call. Its ConnectionValid starts as false and its
        /// cached record as null, because neither is kept in the row.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CViewCommConnection Obj = new CViewCommConnection(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Obj;
        }
        #endregion CDbSet overrides
        #region Constructors
        internal CViewCommConnectionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CViewCommConnectionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CViewCommConnectionSet(CDatabase Database, Guid CommObjectID)
            : base(Database)
        {
            // The Guid is turned into text in its default hyphenated 36-character form and placed
            // inside single quotes after CommObjectID=.
            CommandText = "SELECT * FROM " + TableName + " WHERE CommObjectID='" + CommObjectID + "'";
        }

        internal CViewCommConnectionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        #endregion Constructors
        #region CViewObject Overrides
        protected override void Init()
        {
            base.Init();
            TableName = "viewCommConnection";
        }
        #endregion CViewObject Overrides
    }
}
