/*
 * Maps a row of tabAttribTortetra to a PropType byte and a MatPropRef short for an object. Unlike
 * the other attribute tables in these files, AttribTortetraID is the PKEY and ObjectID the FKEY.
 * Rows get either a key supplied by the caller or a new Guid. CAttribTortetraSet, which can be
 * constructed only inside its assembly, selects rows and wraps each indexed row in a new
 * CAttribTortetra.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Attributklasse für die Tortetra Geometriedefinitionsdaten
	/// </summary>
	public class CAttribTortetra : CDbTable
	{
		public Guid AttribTortetraID
		{
			get { return GetAttrib("AttribTortetraID").Guid; }
			set { GetAttrib("AttribTortetraID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		/// <summary>
		/// A TinyInt column read through the Byte accessor, so it holds values from 0 to 255.
		/// </summary>
		public byte PropType
		{
			get { return GetAttrib("PropType").Byte; }
			set { GetAttrib("PropType").Byte = value; }
		}
		/// <summary>
		/// A SmallInt column read as short, so it holds values from -32768 to 32767.
		/// </summary>
		public short MatPropRef
		{
			get { return GetAttrib("MatPropRef").Short; }
			set { GetAttrib("MatPropRef").Short = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		public CAttribTortetra(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Sets only AttribTortetraID; no other column is assigned here.
		/// </summary>
		public CAttribTortetra(CDatabase Database, Guid AttribTortetraID)
			: base(Database)
		{
			GetAttrib("AttribTortetraID").Guid = AttribTortetraID;
		}

		/// <summary>
		/// The caller supplies the key and must keep it unique, because AttribTortetraID is the primary
		/// key of tabAttribTortetra.
		/// </summary>
		public CAttribTortetra(CDatabase Database, Guid ObjectID, Guid AttribTortetraID, byte PropType, short MatPropRef)
			: base(Database)
		{
			GetAttrib("AttribTortetraID").Guid = AttribTortetraID;
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("PropType").Byte = PropType;
			GetAttrib("MatPropRef").Short = MatPropRef;
		}

		// Jede Zeile muss eindeutig sein, also eindeutige ID übergeben
		public CAttribTortetra(CDatabase Database, Guid ObjectID, byte PropType, short MatPropRef)
			: base(Database)
		{
			// A new Guid on every call, so repeated calls for the same ObjectID yield distinct
			// primary keys.
			GetAttrib("AttribTortetraID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("PropType").Byte = PropType;
			GetAttrib("MatPropRef").Short = MatPropRef;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribTortetra";
			// PKEY and FKEY are the reverse of the other attribute tables in this namespace.
			AddAttrib(new CDbAttrib("AttribTortetraID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("PropType", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MatPropRef", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	/// <summary>
	/// Attributklasse für alle Tortetra Geometriedefinitionsdaten
	/// </summary>
	public class CAttribTortetraSet : CDbSet
	{
		public CAttribTortetra this[int nIndex]
		{
			get { return (CAttribTortetra)GetObject(nIndex); }
		}
		internal override CDbTable GetObject(int nIndex)
		{
			// A new CAttribTortetra is built from the DataSet row on every call.
			CAttribTortetra obj = new CAttribTortetra(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return obj;
		}

		internal CAttribTortetraSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			this.CommandText = csSqlCommand;
		}
		/// <summary>
		/// This constructor is internal, unlike the public single-argument constructors of the
		/// other sets here.
		/// </summary>
		internal CAttribTortetraSet(CDatabase Database)
			: base(Database)
		{
			this.CommandText = "SELECT * FROM " + this.TableName;
		}
		internal CAttribTortetraSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// nCount is formatted straight into the query, so 5 gives "SELECT TOP 5 * FROM
			// tabAttribTortetra".
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		internal CAttribTortetraSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The given command is used as is, and CommandText is left unset.
			base.objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribTortetra";
		}
	}
}
