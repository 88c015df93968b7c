/*
 * Maps rows of tabAttribFont to a record holding a generated id, an owning ObjectID and a font
 * name. CAttribFontSet selects such rows and wraps each one in a new CAttribFont when indexed.
 * Unlike the fixture record, FontName is written as given, with no empty-to-null mapping.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribFont : CDbTable
	{
		public Guid AttribFontID { get => GetAttrib("AttribFontID").Guid; set => GetAttrib("AttribFontID").Guid = value; }
		public Guid ObjectID { get => GetAttrib("ObjectID").Guid; set => GetAttrib("ObjectID").Guid = value; }
		public string FontName { get => GetAttrib("FontName").String; set => GetAttrib("FontName").String = value; }

		public CAttribFont(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }

		/// <summary>
		/// Sets only ObjectID; AttribFontID stays as the base constructor leaves it.
		/// </summary>
		public CAttribFont(CDatabase Database, Guid ObjectID) : base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
		}

		/// <summary>
		/// Generates a new AttribFontID on each call, so every record built this way gets a
		/// distinct id.
		/// </summary>
		public CAttribFont(CDatabase Database, Guid objectID, string name) : base(Database)
		{
			GetAttrib("AttribFontID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = objectID;
			GetAttrib("FontName").String = name;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribFont";
			AddAttrib(new CDbAttrib("AttribFontID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("FontName", SqlDbType.NVarChar));
		}
	}

	public class CAttribFontSet : CDbSet
	{
		public CAttribFont this[int nIndex] => GetObject(nIndex) as CAttribFont;
		internal override CDbTable GetObject(int nIndex)
		{
			return new CAttribFont(Database, DataSet.Tables[TableName].Rows[nIndex], true);
		}

		internal CAttribFontSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribFontSet(CDatabase Database) : base(Database) 
		{
			CommandText = $"SELECT * FROM {TableName}";
		}

		internal CAttribFontSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 5 gives SELECT TOP 5 * FROM tabAttribFont.
			CommandText = $"SELECT TOP {nCount} * FROM {TableName}";
		}

		internal CAttribFontSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribFont";
		}
	}
}
