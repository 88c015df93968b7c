/*
 * Maps one row of tabAttribPin onto typed properties backed by named attributes: three integer
 * coordinates X, Y and Z with a timestamp for an object. Init sets the table name and registers
 * each column with its SQL type and key flag. The constructors wrap a loaded DataRow, set only a
 * given ID, or fill all values under a fresh ID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPin : CDbTable 
	{
		// Columns
		public Guid AttribPinID
		{
			get { return GetAttrib("AttribPinID").Guid; }
			set { GetAttrib("AttribPinID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
        public int X
		{
			get { return GetAttrib("X").Int; }
			set { GetAttrib("X").Int = value; }			
		}
        public int Y
        {
            get { return GetAttrib("Y").Int; }
            set { GetAttrib("Y").Int = value; }
        }
        public int Z
        {
            get { return GetAttrib("Z").Int; }
            set { GetAttrib("Z").Int = value; }
        }
		public DateTime Timestamp
		{
			get { return GetAttrib("Timestamp").DateTime; }
			set { GetAttrib("Timestamp").DateTime = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		// Konstruktor mit DataRow
		public CAttribPin(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		// Konstruktor mit vorgegebener GUID
		public CAttribPin(CDatabase Database, Guid AttribPinID)
			: base(Database)
		{
			// Only AttribPinID is set; the coordinates, Timestamp and Revision keep their initial
			// values.
			GetAttrib("AttribPinID").Guid = AttribPinID;
		}
		// Konstruktor mit Parametern
        public CAttribPin(CDatabase Database,
			Guid ObjectID,
            int x,
            int y,
            int z,
			DateTime timestamp)
			: base(Database)
		{
			// A new ID is generated on each call; Revision is left unset.
			GetAttrib("AttribPinID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("X").Int = x;
            GetAttrib("Y").Int = y;
            GetAttrib("Z").Int = z;
			GetAttrib("Timestamp").DateTime = timestamp;
		}
		// Initialisieren
		override protected void Init()
		{
			// Grundklassen-Initialisierung
			base.Init();

			// Tabelle
			TableName = "tabAttribPin";

			// Attribute
			AddAttrib(new CDbAttrib("AttribPinID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// ObjectID carries PKEY and the pin's own ID carries FKEY; the coordinates and
			// Timestamp are plain attributes.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("X", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Y", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Z", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Timestamp", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
}
