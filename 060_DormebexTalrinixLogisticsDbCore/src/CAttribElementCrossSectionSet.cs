/*
 * Loads rows of tabAttribElementCrossSection and returns each one by index as a
 * CAttribElementCrossSection. The four constructors differ only in how the select is given: raw
 * SQL, the whole table, a TOP count, or a prepared IDbCommand.
 */
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementCrossSectionSet : CDbSet
    {
        public CAttribElementCrossSection this[int nIndex]
		{
			get	{	return (CAttribElementCrossSection)GetObject(nIndex);	}
		}

        internal override CDbTable GetObject(int nIndex)
        {
			// Builds a new populated object from row nIndex on each call. An index outside the
			// loaded rows fails in the DataRowCollection lookup.
			CAttribElementCrossSection res = new CAttribElementCrossSection(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return res;
        }
        internal CAttribElementCrossSectionSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }
        internal CAttribElementCrossSectionSet(CDatabase Database)
        : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribElementCrossSectionSet(CDatabase Database, int nCount)
        : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribElementCrossSectionSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // Keeps the caller's command as the select command and leaves CommandText unset.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
			base.Init();

			// Name of table attribute in database
			TableName = "tabAttribElementCrossSection";
        }
    }
}
