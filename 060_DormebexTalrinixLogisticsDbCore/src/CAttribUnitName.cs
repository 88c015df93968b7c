/*
 * Maps tabAttribUnitName rows, each a text symbol for an object ID, to typed objects, and loads
 * sets of them by query. Properties read and write named attributes that Init registers, and
 * CAttribUnitNameSet wraps row n of its loaded table in a new CAttribUnitName on each index read.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribUnitName : CDbTable
	{
		public Guid AttribUnitNameID { get { return GetAttrib("AttribUnitNameID").Guid; } set { GetAttrib("AttribUnitNameID").Guid = value; } }
		public Guid ObjectID		{ get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public String Symbol		{ get { return GetAttrib("Symbol").String; }			set { GetAttrib("Symbol").String = value; } }
		public int Revision			{ get { return GetAttrib("Revision").Int; }				set { GetAttrib("Revision").Int = value; } }

		public CAttribUnitName(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) {}
		/// <summary>
		/// Sets only the primary key, leaving ObjectID and Symbol at their defaults, for a caller
		/// that knows the ID but not the other columns.
		/// </summary>
		public CAttribUnitName(CDatabase Database, Guid AttribUnitNameID) : base(Database) { GetAttrib("AttribUnitNameID").Guid = AttribUnitNameID; }
		/// <summary>
		/// Creates a new row with a fresh ID; the Value argument becomes Symbol, and FreeAttribID
		/// is not stored in any column.
		/// </summary>
		public CAttribUnitName(CDatabase Database, Guid ObjectID, String Value, Guid FreeAttribID) : base(Database) 
		{ 
			GetAttrib("AttribUnitNameID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Symbol").String = Value;
		}
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUnitName";
			AddAttrib(new CDbAttrib("AttribUnitNameID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			// ObjectID is flagged FKEY and the generated ID PKEY, so one object may have several
			// symbol rows.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// Symbol uses SqlDbType.Text but is read and written through the String accessor like
			// the NVarChar columns elsewhere.
			AddAttrib(new CDbAttrib("Symbol", SqlDbType.Text, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribUnitNameSet : CDbSet
	{
		public CAttribUnitName this[int nIndex] { get { return (CAttribUnitName)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribUnitName obj = new CAttribUnitName(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribUnitNameSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		/// <summary>
		/// Unlike the other overloads this one is public, so code outside the assembly can load the
		/// whole table.
		/// </summary>
		public CAttribUnitNameSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		internal CAttribUnitNameSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		internal CAttribUnitNameSet(CDatabase Database, IDbCommand cmd): base(Database) { this.objSelectCommand = cmd; }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUnitName";
		}
	}
}
