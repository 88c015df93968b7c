/*
 * Selects rows of viewElementMaterialElement and returns each as a CviewElementMaterialElement.
 * Most constructors build SQL text from TableName. One takes a ready IDbCommand instead, which can
 * carry its own parameters.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CviewElementMaterialElementSet : CDbSet
    {
        #region Public Properties
        public CviewElementMaterialElement this[int nIndex]
        {
            get { return (CviewElementMaterialElement)GetObject(nIndex); }
        }
        #endregion Public Properties
        #region CDbSet overrides
        /// <summary>
        /// A new object on each read, built from row nIndex of the table named TableName. An index
        /// past the last row makes the Rows indexer throw IndexOutOfRangeException.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CviewElementMaterialElement Obj = new CviewElementMaterialElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Obj;
        }
        #endregion CDbSet overrides
        #region Constructors
        internal CviewElementMaterialElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CviewElementMaterialElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CviewElementMaterialElementSet(CDatabase Database, Guid CommObjectID)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName + " WHERE CommObjectID='" + CommObjectID + "'";
        }

        internal CviewElementMaterialElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // Stores the command itself in the inherited objSelectCommand field rather than
            // setting CommandText, which this constructor leaves unset.
            this.objSelectCommand = cmd;
        }

        internal CviewElementMaterialElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 10 the text becomes SELECT TOP 10 * FROM viewElementMaterialElement.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        #endregion Constructors
        #region CViewObject Overrides
        protected override void Init()
        {
            base.Init();
            TableName = "viewElementMaterialElement";
        }
        #endregion CViewObject Overrides
    }
}
