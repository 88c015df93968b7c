/*
 * Loads rows of tabAttribFileExport and exposes each as a new CAttribFileExport built from its
 * DataRow on every index access. The constructor decides the select query. Unlike the
 * reinforcement sets it has no Update, only lookup of a Name value by ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Linq;
    using Dormebex.Talrinix.Logistics.DbTools;

    // CSet: CAttribFileExportSet

    public class CAttribFileExportSet : CDbSet
    {
        public CAttribFileExport this[int nIndex]
        {
            get
            {
                return (CAttribFileExport)this.GetObject(nIndex);
            }
        }

        override internal CDbTable GetObject(int nIndex)
        {
            CAttribFileExport obj = new CAttribFileExport(this.Database, this.DataSet.Tables[this.TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribFileExportSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }

        public CAttribFileExportSet(CDatabase Database)
            : base(Database)
        {
            // The query text is built from TableName, which Init sets to tabAttribFileExport.
            this.CommandText = "SELECT * FROM " + this.TableName;
        }

        internal CAttribFileExportSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 2 this gives "SELECT TOP 2 * FROM tabAttribFileExport".
            this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
        }

        internal CAttribFileExportSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();
            this.TableName = "tabAttribFileExport";
        }

        public string GetName(Guid objectID)
        {
            // Scans only Tables[0]; First throws InvalidOperationException when no row matches.
            return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == objectID).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First<string>();
        }
    }
}
