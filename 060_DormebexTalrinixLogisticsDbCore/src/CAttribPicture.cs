using System;
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// One picture row; ObjectID and Type together pick the row, as set in TableSelectColumns
	/// below.
	/// </summary>
	public class CAttribPicture : CDbTable 
	{
		// Columns
		public Guid AttribPictureID
		{
			get { return GetAttrib("AttribPictureID").Guid; }
			set { GetAttrib("AttribPictureID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}		
		public byte[] Picture
		{
			get { return GetAttrib("Picture").Binary; }
			set { GetAttrib("Picture").Binary = value; }
		}
		// Type
		public PictureType Type
		{
			// The stored SmallInt is cast straight to PictureType, so a stored value with no enum
			// member still comes back, unnamed.
			get { return (PictureType) GetAttrib("Type").Short; }
			set { GetAttrib("Type").Short = (short)value; }
		}
		// Description
		public string Description
		{
			get { return GetAttrib("Description").String; }
			set { GetAttrib("Description").String = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		public byte Compress
		{
			// Compress is a TinyInt column, so values range from 0 to 255.
			get { return GetAttrib("Compress").Byte; }
			set { GetAttrib("Compress").Byte = value; }
		}

        public CAttribPicture()
        {
        }
		// Konstruktor mit DataRow

		public CAttribPicture(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		// Konstruktor mit vorgegebener GUID
		public CAttribPicture(CDatabase Database, Guid AttribPictureID)
			: base(Database)
		{
            // Only the row id is set; ObjectID and Type, which form the key, stay at their
            // defaults.
            GetAttrib("AttribPictureID").Guid = AttribPictureID;
		}
		// Konstruktor mit Parametern
		public CAttribPicture(CDatabase Database, 
			Guid ObjectID, 
			byte[] Picture, 
			PictureType Type,
			string Description,
            byte compress)
			: base(Database)
		{
			// Revision is not set here and keeps its default.
			GetAttrib("AttribPictureID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Picture").Binary = Picture;
			GetAttrib("Type").Short = (short) Type;
			GetAttrib("Description").String = Description;
			GetAttrib("Compress").Byte = compress;
		}
		// Initialisieren
		override protected void Init()
		{
			// Grundklassen-Initialisierung
			base.Init();
			// Tabelle
            TableName = "tabAttribPicture";
			// Attribute
			AddAttrib(new CDbAttrib("AttribPictureID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Picture", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
			// Type is flagged PKEY next to ObjectID because the two together form the key.
			AddAttrib(new CDbAttrib("Type", SqlDbType.SmallInt, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Compress", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
		}

		// für tabAttribPicture, die in der Datenbank nicht als PRIMARY KEY, sondern als UNIQUE KEY gekennzeichnet ist, müssen die Abfragen jetzt so gebildet werden:
         // 
		// das ObjectID-Feld und das Type-Feld zählt jeweils zusammen als PRIMARY KEY, d.h. immer wenn in tabAttribPicture neue Inserts und Updates gebildet werden, geht das nur, wenn die ObjectID-UND die Type-Spalte im Primary-Key-Statement auftauchen

		// Datensatz 1: ObjectID=GUID 1, Type=Picture.Face.Small
		// Datensatz 2: ObjectID=GUID 1, Type=Picture.Face.High
		// Datensatz 3: ObjectID=GUID 2, Type=Picture.Face.Small

		// die einzelnen Insert und Update Statements sehen dann folgendermaßen aus:

		// UPDATE tabAttribPicture SET Picture=XYZ WHERE
		// ObjectID=GUID 1 AND Type=Picture.Face.Small

		// INSERT INTO tabAttribPicture (ObjectID, Type, Picture)
		// VALUES (GUID 1, Picture.Face.Small, XYZ)


		#region WHERE-Statements
		// liefert Columns des Primary Keys
		override public string[] TableSelectColumns()
		{
			// Order matters: the names here line up one to one with the values in
			// TableSelectObjects.
			return new string[]{"ObjectID", "Type"};
		}
		// liefert Werte des Primary Keys
		override public object[] TableSelectObjects()
		{
			// Values are given in the same order as the columns above, ObjectID first, then Type.
			return new object[]{GetAttrib("ObjectID").Value, GetAttrib("Type").Value};
		}
		#endregion



	}
}
