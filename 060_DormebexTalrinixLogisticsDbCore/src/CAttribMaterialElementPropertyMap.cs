/*
 * Maps tabAttribMaterialElementPropertyMap rows to typed objects; each row links an object ID to a
 * FreeAttribID and carries three bit flags named OnSubfamily, OnElement and Protected.
 * CAttribMaterialElementPropertyMap exposes the columns as properties backed by named attributes
 * that Init registers, with the row's own GUID as its only PKEY.
 * CAttribMaterialElementPropertyMapSet keeps a SELECT text and wraps row n of the loaded table in
 * a new map object whenever it is indexed.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribMaterialElementPropertyMap : CDbTable
	{
		public Guid AttribMaterialElementPropertyMapID	{ get { return GetAttrib("AttribMaterialElementPropertyMapID").Guid; }	set { GetAttrib("AttribMaterialElementPropertyMapID").Guid = value; } }
        public Guid ObjectID                            { get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public Guid FreeAttribID				{ get { return GetAttrib("FreeAttribID").Guid; }				set { GetAttrib("FreeAttribID").Guid = value; } }
		public bool OnSubfamily					{ get { return GetAttrib("OnSubfamily").Bit; }					set { GetAttrib("OnSubfamily").Bit = value; } }
		public bool OnElement					{ get { return GetAttrib("OnElement").Bit; }					set { GetAttrib("OnElement").Bit = value; } }
		public bool Protected					{ get { return GetAttrib("Protected").Bit; }					set { GetAttrib("Protected").Bit = value; } }
		/// <summary>
		/// Only the row ID and object ID are set here; FreeAttribID and the three flags stay as the
		/// attribute defaults because DefaultValues is empty, so the caller sets them afterwards.
		/// </summary>
		public CAttribMaterialElementPropertyMap(CDatabase Database, Guid ObjectID) : base(Database) 
		{ 
			GetAttrib("AttribMaterialElementPropertyMapID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID; 
			DefaultValues();
		}
		public CAttribMaterialElementPropertyMap(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
		public void DefaultValues()
		{
		}

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribMaterialElementPropertyMap";
			// The mapping's own ID is the sole PKEY; ObjectID and FreeAttribID are plain
			// attributes, so nothing in this schema stops two rows pairing the same object and
			// attribute.
			AddAttrib(new CDbAttrib("AttribMaterialElementPropertyMapID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OnSubfamily", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OnElement", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Protected", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribMaterialElementPropertyMapSet : CDbSet
	{
		/// <summary>
		/// The cast is safe only because GetObject below always builds this exact type.
		/// </summary>
		public CAttribMaterialElementPropertyMap this[int nIndex] { get { return (CAttribMaterialElementPropertyMap)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribMaterialElementPropertyMap obj = new CAttribMaterialElementPropertyMap(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribMaterialElementPropertyMapSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		/// <summary>
		/// With no count the query returns every row of the table; the overload below adds TOP n.
		/// </summary>
		internal CAttribMaterialElementPropertyMapSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		internal CAttribMaterialElementPropertyMapSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribMaterialElementPropertyMap";
		}
	}
}
