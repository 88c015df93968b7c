/*
 * Exposes rows of tabAttribBed as typed CAttribBed objects. A constructor fixes the select command
 * or command object, Init names the table, and the indexer wraps a row only when it is requested.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System.Data;
  
	//collection class 

	public class CAttribBedSet : CDbSet
	{
		/// <summary>
		/// Each read calls GetObject, which builds a new CAttribBed over the row, so reading one
		/// index twice gives two distinct objects over the same DataRow.
		/// </summary>
		public new CAttribBed this [int nIndex] 
		{
			get{	return (CAttribBed)GetObject(nIndex); }
		}

		internal override CDbTable GetObject (int nIndex)
		{			
			CAttribBed cAttribBed = new CAttribBed (Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return cAttribBed;
		}

		internal CAttribBedSet (CDatabase Database, string csSqlCommand)
		: base (Database) { CommandText = csSqlCommand; }

        public CAttribBedSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }

        internal CAttribBedSet(CDatabase Database, int nCount) : base(Database) { CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount); }

		internal CAttribBedSet(CDatabase Database, IDbCommand cmd)
		: base(Database) { objSelectCommand = cmd; }
		
        protected override void Init()
        {
            base.Init();
			TableName = "tabAttribBed";
		}
	}

}
