/*
 * Gives typed, index-based access to rows of tabAttribMandant: the constructor used picks the
 * select query (all rows, a caller's SQL, a TOP n limit, or a ready IDbCommand), and once the set
 * has loaded its data the indexer wraps a row as a CAttribMandant.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribMandantSet : CDbSet  {

		public CAttribMandant this[int nIndex]
		{
			get
			{
                return (CAttribMandant)this.GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{
            CAttribMandant o = new CAttribMandant(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return o;
		}

		internal CAttribMandantSet( CDatabase Database, string csSqlCommand )
            : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribMandantSet( CDatabase Database )
            : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribMandantSet(CDatabase Database, int nCount)
            : base(Database)
		{
			// For nCount 50 this yields SELECT TOP 50 * FROM tabAttribMandant.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

        internal CAttribMandantSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
            base.Init();
			TableName = "tabAttribMandant";
		}
	}
}
