/*
 * Maps rows of tabAttribFileExportProductCodes, where each row holds an element type, a leaf layer
 * and a product code under two key columns, ObjectID and Identifier. CAttribFileExportProductCodes
 * registers these columns in Init and hands both keys to the base through TableSelectColumns and
 * TableSelectObjects. CAttribFileExportProductCodesSet gets rows through a SELECT chosen by its
 * constructor and wraps a row on each index access. Its Update writes every row back and then
 * accepts the DataSet's changes.
 */
using System;
using System.Linq;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribFileExportProductCodes : CDbTable
	{
		public System.Guid AttribFileExportProductCodesID
		{
			get { return GetAttrib("AttribFileExportProductCodesID").Guid; }
			set { GetAttrib("AttribFileExportProductCodesID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public Guid ElementType
		{
			get { return GetAttrib("ElementType").Guid; }
			set { GetAttrib("ElementType").Guid = value; }
		}
		public Int32 LeafLayer
		{
			get { return GetAttrib("LeafLayer").Int; }
			set { GetAttrib("LeafLayer").Int = value; }
		}
		public Int32 ProductCode
		{
			get { return GetAttrib("ProductCode").Int; }
			set { GetAttrib("ProductCode").Int = value; }
		}
		public Guid Identifier
		{
			get { return GetAttrib("Identifier").Guid; }
			set { GetAttrib("Identifier").Guid = value; }
		}
		public Int32 Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		public CAttribFileExportProductCodes()
			: base()
		{
		}
		public CAttribFileExportProductCodes(CDatabase Database, DataRow row, bool bPopulate = false)
			: base(Database, row, bPopulate)
		{
		}
		/// <summary>
		/// A new record starts with ElementType as Guid.Empty and both LeafLayer and ProductCode as
		/// -1. Identifier gets its own fresh Guid, separate from the one used for the row ID.
		/// </summary>
		public CAttribFileExportProductCodes(CDatabase Database, Guid objectID)
			: base(Database)
		{
			GetAttrib("AttribFileExportProductCodesID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = objectID;
			GetAttrib("ElementType").Guid = Guid.Empty;
			GetAttrib("LeafLayer").Int = -1;
			GetAttrib("ProductCode").Int = -1;
			Identifier = Guid.NewGuid();
			GetAttrib("Revision").Int = 0;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribFileExportProductCodes";

			AddAttrib(new CDbAttrib("AttribFileExportProductCodesID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			// Both ObjectID and Identifier are registered as PKEY, and the row ID as FKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("ElementType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LeafLayer", SqlDbType.Int, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("ProductCode", SqlDbType.Int, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Identifier", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB));
		}

		/// <summary>
		/// Includes Identifier along with the three data columns, but not the row ID, ObjectID or
		/// Revision. Each call returns a new array.
		/// </summary>
		public static string[] GetCopyObjectsAttribute()
		{
			return new string[] { 
					"ElementType",
					"LeafLayer",
					"ProductCode",
					"Identifier"};
		}
		/// <summary>
		/// The values pair up by position with TableSelectColumns, ObjectID first and Identifier
		/// second, so changing the order in one array means changing it in the other.
		/// </summary>
		public override object[] TableSelectObjects()
		{
			return new object[] { GetAttrib("ObjectID").Value, GetAttrib("Identifier").Value};
		}
		public override string[] TableSelectColumns()
		{
			return new string[] { "ObjectID", "Identifier" };
		}
	}

	public class CAttribFileExportProductCodesSet : CDbSet
	{
		public new CAttribFileExportProductCodes this[int nIndex]
		{
			get { return (CAttribFileExportProductCodes)GetObject(nIndex); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			// Returns null when no rows are loaded at all. When rows are loaded, an index past the
			// end still throws from Rows[nIndex].
			CAttribFileExportProductCodes oObject = null;
			if (DataSet.Tables[TableName].Rows.Count > 0)
				oObject = new CAttribFileExportProductCodes(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return oObject;
		}

		internal CAttribFileExportProductCodesSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribFileExportProductCodesSet(CDatabase Database)
			: base(Database)
		{
			// With the TableName set in Init this reads "SELECT * FROM
			// tabAttribFileExportProductCodes".
			CommandText = "SELECT * FROM " + TableName;
		}
		internal CAttribFileExportProductCodesSet(CDatabase Database, int nCount)
			: base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		internal CAttribFileExportProductCodesSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			this.objSelectCommand = cmd;
		}
		
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribFileExportProductCodes";
		}
		public void Update(bool IsNewTable)
		{
			for (int i = 0; i < Count; i++)
			{
				// Sets sql command with objectID as primary key to determine the row which is going to be updated.
				CAttribFileExportProductCodes AttribFileExportProductCodes = this[i];
                // When IsNewTable is set, or the row was added since loading, IsPopulated is
                // cleared. Any other row is marked changed before its Update.
                if (IsNewTable || GetDataRow(AttribFileExportProductCodes).RowState == DataRowState.Added )
					AttribFileExportProductCodes.IsPopulated = false;
				else AttribFileExportProductCodes.SetChangedStatus(true);
				AttribFileExportProductCodes.Update();
			}

			// AcceptChanges marks every row Unchanged, so a second Update(false) will not take
			// these rows for added ones.
			DataSet.AcceptChanges();
		}

		public string GetName(Guid objectID)
		{
			// Returns the Name of the first row in the first table whose ObjectID matches. First
			// throws when none does, and more than one match is not reported.
			return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == objectID).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
		}
	}
}
