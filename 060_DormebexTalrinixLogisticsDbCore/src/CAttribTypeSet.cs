/*
 * Loads rows of tabAttribType through the CDbSet base and returns each one by index as a
 * CAttribType. It can select the whole table, run caller SQL text, or use a prepared command.
 * Unlike the other sets in this document, it has no row-count constructor.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribTypeSet : CDbSet
    {
        #region Properties

        public CAttribType this[int nIndex]
        {
            get { return (CAttribType)GetObject(nIndex); }
        }

        #endregion
        #region Methods
        internal override CDbTable GetObject(int nIndex)
        {
            // A new CAttribType is built over row nIndex on each call through that type's internal
            // row constructor.
            return new CAttribType(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        internal CAttribTypeSet(CDatabase Database, String csSqlCommand): base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribTypeSet(CDatabase Database): base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribTypeSet(CDatabase Database, IDbCommand cmd): base(Database)
        {
            // The prepared command is taken as the select command as it is, and CommandText stays
            // unset.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribType";
        }
        #endregion
    }
}
