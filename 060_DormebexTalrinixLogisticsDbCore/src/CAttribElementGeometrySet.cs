/*
 * Loads rows of tabAttribElementGeometry and returns each one by index as a
 * CAttribElementGeometry. The constructors pick the query as SQL text, the whole table, a TOP
 * count, or a ready IDbCommand.
 */
using System.Data;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementGeometrySet : CDbSet
    {
        public CAttribElementGeometry this[int nIndex]
		{
			get {
                return (CAttribElementGeometry)GetObject(nIndex);
            }
		}

        internal override CDbTable GetObject(int nIndex)
        {
			// Builds a new populated object from row nIndex on each call; the index must fall
			// within the loaded rows.
			CAttribElementGeometry res = new CAttribElementGeometry(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return res;
        }
        internal CAttribElementGeometrySet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }
        /// <summary>
        /// Unlike the other constructors, this whole-table one is public. It reads TableName, so it
        /// relies on the value Init assigns already being in place.
        /// </summary>
        public CAttribElementGeometrySet(CDatabase Database)
        : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribElementGeometrySet(CDatabase Database, int nCount)
        : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribElementGeometrySet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
			base.Init();

			// Name of table attribute in database
			TableName = "tabAttribElementGeometry";
        }
    }
}
