/*
 * Loads rows of tabAttribGeography through the CDbSet base and exposes them as CAttribGeography
 * objects. The constructors only pick the SELECT: literal SQL, the whole table, the first n rows
 * or a prepared command.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class CAttribGeographySet : CDbSet
    {
        /// <summary>
        /// Gets the <see cref="CAttribGeography"/> at the specified index.
        /// </summary>
        new public CAttribGeography this[int nIndex]
        {
            get { return (CAttribGeography)(GetObject(nIndex)); }
        }

        /// <summary>
        /// Wraps the DataSet row in a new object on each call, so reading one index twice yields
        /// two separate instances.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribGeography obj = new CAttribGeography(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        internal CAttribGeographySet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;

        }

        public CAttribGeographySet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribGeographySet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is formatted into TOP; for example, 10 gives SELECT TOP 10 * FROM
            // tabAttribGeography.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribGeographySet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribGeography";
        }
    }
}
