/*
 * Lists tabAttribImage rows through the CDbSet query support and returns each row as a
 * CAttribImage. The constructors differ only in how the select is given: as raw SQL, as all rows,
 * as the first nCount rows, or as a prepared command.
 */
using System.Data.SqlClient;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;
    public class CAttribImageSet : Dormebex.Talrinix.Logistics.DbCore.CDbSet
    {
        public Dormebex.Talrinix.Logistics.DbCore.CAttribImage this[int nIndex]
        {
            get
            {
                return ((Dormebex.Talrinix.Logistics.DbCore.CAttribImage)(this.GetObject(nIndex)));
            }
        }
        
        internal override Dormebex.Talrinix.Logistics.DbCore.CDbTable GetObject(int nIndex)
        {
			// Each access builds a new populated wrapper, which also decodes the image, so two
			// reads of one index give separate objects.
			CAttribImage dummy = new CAttribImage(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dummy;
        }
        
        internal CAttribImageSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database, string csSqlCommand) : 
                base(Database)
        {
			CommandText = csSqlCommand;
        }

		public CAttribImageSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database) : 
				base(Database)
		{
			CommandText = "SELECT * " + 
				"FROM " +  TableName;	
		}

		internal CAttribImageSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database, int nCount) : 
			base(Database)
		{
			// For nCount 10 the query is SELECT TOP 10 * FROM tabAttribImage.
			CommandText = string.Format("SELECT TOP {0} * " + 
				"FROM " +  TableName, nCount);
		}
        
		internal CAttribImageSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database, IDbCommand cmd) : 
			base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribImage";
		}
    }
}
