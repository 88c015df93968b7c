/*
 * Loads rows of tabAttribFreeAttrib through the CDbSet base and hands them out as
 * CAttribFreeAttrib objects. The constructors only choose the SELECT: literal SQL, the whole
 * table, the first n rows or a prepared command.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data;

    public class CAttribFreeAttribSet : CDbSet
    {
        /// <summary>
        /// Gets the <see cref="CAttribFreeAttrib"/> at the specified index.
        /// </summary>
        new public CAttribFreeAttrib this[int nIndex]
        {
            get { return (CAttribFreeAttrib)(GetObject(nIndex)); }
        }

        /// <summary>
        /// Builds a new wrapper over the DataSet row on every call, so indexing the same position
        /// twice gives two separate objects.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribFreeAttrib obj = new CAttribFreeAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        internal CAttribFreeAttribSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;

        }

        public CAttribFreeAttribSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFreeAttribSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is formatted into TOP; for example, 5 gives SELECT TOP 5 * FROM
            // tabAttribFreeAttrib.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribFreeAttribSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribFreeAttrib";
        }
    }
}
