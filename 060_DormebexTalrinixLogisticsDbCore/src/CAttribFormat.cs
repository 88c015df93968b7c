/*
 * Maps rows of tabAttribFormat to a record of stroke width, type and colour, fill colour, geometry
 * flags, an element type id and a texture string. Each record is keyed by a generated
 * AttribFormatID and an owning ObjectID. Every property reads or writes its column through
 * GetAttrib, with no range checks or null mapping. CAttribFormatSet selects rows from the same
 * table and wraps each one in a new CAttribFormat when indexed.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribFormat : CDbTable
	{
		public Guid AttribFormatID { get => GetAttrib("AttribFormatID").Guid; set => GetAttrib("AttribFormatID").Guid = value; }
		public Guid ObjectID { get => GetAttrib("ObjectID").Guid; set => GetAttrib("ObjectID").Guid = value; }
		public double StrokeWidth { get => GetAttrib("StrokeWidth").Double; set => GetAttrib("StrokeWidth").Double = value; }
		public short StrokeType { get => GetAttrib("StrokeType").Short; set => GetAttrib("StrokeType").Short = value; }
		public int StrokeColor { get => GetAttrib("StrokeColor").Int; set => GetAttrib("StrokeColor").Int = value; }
		public int FillColor { get => GetAttrib("FillColor").Int; set => GetAttrib("FillColor").Int = value; }
		/// <summary>
		/// The flags enum is stored as a smallint by casting, and combined flags keep their bit
		/// sum. For example, Selectable | Moveable is stored as 3 and reads back as both flags.
		/// </summary>
		public eGeometryType GeometryType { get => (eGeometryType)GetAttrib("GeometryType").Short; set => GetAttrib("GeometryType").Short = (short)value; }
		public Guid ElementTyp { get => GetAttrib("ElementTyp").Guid; set => GetAttrib("ElementTyp").Guid = value; }
		public string Texture { get => GetAttrib("Texture").String; set => GetAttrib("Texture").String = value; }

		/// <summary>
		/// The values are bit flags that may be combined; None (0) means no flag is set.
		/// </summary>
		[Flags]
		public enum eGeometryType
		{
			None = 0x00000000,
			Selectable = 0x00000001,
			Moveable = 0x00000002,
			Changeable = 0x00000004
		}

		public CAttribFormat(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }

		/// <summary>
		/// Sets only ObjectID. AttribFormatID and the style columns stay as the base constructor
		/// leaves them.
		/// </summary>
		public CAttribFormat(CDatabase Database, Guid ObjectID) : base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
		}

		/// <summary>
		/// Writes each value straight to its attribute rather than through the properties, and
		/// generates a new AttribFormatID. A null texture is passed on as given.
		/// </summary>
		public CAttribFormat(CDatabase Database, Guid ObjectID, double strokewidth, short stroketype, int strokeColor, int fillColor, eGeometryType geometrytype, Guid elementtyp, string texture)
			: base(Database)
		{
			GetAttrib("AttribFormatID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("StrokeWidth").Double = strokewidth;
			GetAttrib("StrokeType").Short = stroketype;
			GetAttrib("StrokeColor").Int = strokeColor;
			GetAttrib("FillColor").Int = fillColor;
			GetAttrib("GeometryType").Short = (short)geometrytype;
			GetAttrib("ElementTyp").Guid = elementtyp;
			GetAttrib("Texture").String = texture;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribFormat";
			AddAttrib(new CDbAttrib("AttribFormatID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("StrokeWidth", SqlDbType.Float));
			AddAttrib(new CDbAttrib("StrokeType", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("StrokeColor", SqlDbType.Int));
			AddAttrib(new CDbAttrib("FillColor", SqlDbType.Int));
			AddAttrib(new CDbAttrib("GeometryType", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("ElementTyp", SqlDbType.UniqueIdentifier));
			AddAttrib(new CDbAttrib("Texture", SqlDbType.NVarChar));
		}
	}
	public class CAttribFormatSet : CDbSet
	{
		public CAttribFormat this[int nIndex] => GetObject(nIndex) as CAttribFormat;
		internal override CDbTable GetObject(int nIndex)
		{
			return new CAttribFormat(Database, DataSet.Tables[TableName].Rows[nIndex], true);
		}

		internal CAttribFormatSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribFormatSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// The table name is concatenated into the format string before formatting, so nCount 20
		/// gives SELECT TOP 20 * FROM tabAttribFormat.
		/// </summary>
		internal CAttribFormatSet(CDatabase Database, int nCount) : base(Database) { CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		internal CAttribFormatSet(CDatabase Database, IDbCommand cmd) : base(Database) { objSelectCommand = cmd; }

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribFormat";
		}
	}
}
