/*
 * Holds the result of a query on tabAttribElementCondition and hands out its rows as
 * CAttribElementCondition objects. The constructors only choose the SQL text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementConditionSet : CDbSet
    {
        public CAttribElementCondition this[Int32 nIndex]
		{
			// Each call builds a new wrapper from row nIndex, which must lie between 0 and the
			// loaded row count minus one.
			get	{	return (CAttribElementCondition)GetObject(nIndex); }
		}

        internal override CDbTable GetObject(Int32 nIndex)
        {
            CAttribElementCondition res = new CAttribElementCondition(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return res;
        }
		
        internal CAttribElementConditionSet(CDatabase Database, String csSqlCommand) : base(Database) 
        {
            CommandText = csSqlCommand;
        }
        internal CAttribElementConditionSet(CDatabase Database) : base(Database) 
        {
			CommandText = "SELECT * FROM " + TableName;
		}
        internal CAttribElementConditionSet(CDatabase Database, Int32 nCount) : base(Database) 
        {
			// The table name is joined on before formatting, so nCount 5 gives "SELECT TOP 5 *
			// FROM tabAttribElementCondition".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
        protected override void Init()
        {
            base.Init();

            // Name of table attribute in database
            TableName = "tabAttribElementCondition";
        }
    }
}
