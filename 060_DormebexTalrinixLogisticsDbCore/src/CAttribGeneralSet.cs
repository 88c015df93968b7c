/*
 * Loads rows of tabAttribGeneral through the CDbSet base and returns each as a CAttribGeneral. The
 * constructors only decide the SELECT: literal SQL, the whole table, the first n rows or a
 * prepared command.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data;

    public class CAttribGeneralSet : CDbSet
    {
        /// <summary>
        /// Gets the <see cref="CAttribGeneral"/> at the specified index.
        /// </summary>
        new public CAttribGeneral this[int nIndex]
        {
            get { return (CAttribGeneral)(GetObject(nIndex)); }
        }

        /// <summary>
        /// Creates a fresh wrapper over the DataSet row on each call, so two reads of one index
        /// give two distinct objects.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribGeneral obj = new CAttribGeneral(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        internal CAttribGeneralSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;

        }

        public CAttribGeneralSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribGeneralSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount becomes the TOP count; for example, 3 gives SELECT TOP 3 * FROM
            // tabAttribGeneral.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribGeneralSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribGeneral";
        }
    }
}
