/*
 * Maps a row of tabAttribState to four integer codes (State, Lock, Color and Valid) and six bit
 * flags for the object named by ObjectID. The value constructor issues a fresh AttribStateID and
 * starts every flag at false. The row constructor takes whatever the row holds. CAttribStateSet
 * selects rows from the same table and hands out a new CAttribState for each indexed row.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Attributklasse für den State im Dokument
	/// </summary>
	public class CAttribState : CDbTable
	{
		public Guid AttribStateID
		{
			get { return GetAttrib("AttribStateID").Guid; }
			set { GetAttrib("AttribStateID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public int State
		{
			get { return GetAttrib("State").Int; }
			set { GetAttrib("State").Int = value; }
		}

		public int Lock
		{
			get { return GetAttrib("Lock").Int; }
			set { GetAttrib("Lock").Int = value; }
		}

		public int Color
		{
			get { return GetAttrib("Color").Int; }
			set { GetAttrib("Color").Int = value; }
		}

		public int Valid
		{
			get { return GetAttrib("Valid").Int; }
			set { GetAttrib("Valid").Int = value; }
		}

		/// <summary>
		/// The six flags are separate bit columns; no shown code ties them to Valid or to each
		/// other.
		/// </summary>
		public bool FileExportValid
		{
			get { return GetAttrib("FileExportValid").Bit; }
			set { GetAttrib("FileExportValid").Bit = value; }
		}

		public bool ProductionValid
		{
			get { return GetAttrib("ProductionValid").Bit; }
			set { GetAttrib("ProductionValid").Bit = value; }
		}

		public bool DeliveryValid
		{
			get { return GetAttrib("DeliveryValid").Bit; }
			set { GetAttrib("DeliveryValid").Bit = value; }
		}

		public bool AssemblyValid
		{
			get { return GetAttrib("AssemblyValid").Bit; }
			set { GetAttrib("AssemblyValid").Bit = value; }
		}

		public bool ReportValid
		{
			get { return GetAttrib("ReportValid").Bit; }
			set { GetAttrib("ReportValid").Bit = value; }
		}

		public bool DesignValid
		{
			get { return GetAttrib("DesignValid").Bit; }
			set { GetAttrib("DesignValid").Bit = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		/// <summary>
		/// Wird beim aktualisieren von AutoIncrements in einem PPManager auf true gesetzt.
		/// </summary>
		public bool SequenceValueChange
		{
			// A plain auto-property with no column registered in Init, so its value exists only on
			// this instance and starts as false.
			get;
			set;
		}


		/// <summary>
		/// Takes no database and assigns no columns.
		/// </summary>
		public CAttribState()
		{ 
		}

		public CAttribState(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Generates a new AttribStateID on every call. The six flags are set to false explicitly,
		/// so a new state starts with none of them set.
		/// </summary>
		public CAttribState(CDatabase Database, Guid ObjectID, int state, int _lock, int pen, int line, int color, int valid)
			: base(Database)
		{
			GetAttrib("AttribStateID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("State").Int = state;
			GetAttrib("Lock").Int = _lock;
			GetAttrib("Color").Int = color;
			GetAttrib("Valid").Int	= valid;
			GetAttrib("FileExportValid").Bit = false;
			GetAttrib("ProductionValid").Bit = false;
			GetAttrib("DeliveryValid").Bit = false;
			GetAttrib("AssemblyValid").Bit = false;
			GetAttrib("ReportValid").Bit = false;
			GetAttrib("DesignValid").Bit = false;
		}

		#region Init
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribState";

			// AttribStateID is registered as FKEY and ObjectID as PKEY, the same layout as
			// tabAttribShift and tabAttribSpot.
			AddAttrib(new CDbAttrib("AttribStateID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("State", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Lock", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Color", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Valid", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			// The Bit columns are read and written as bool through the Bit accessor.
			AddAttrib(new CDbAttrib("FileExportValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProductionValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DeliveryValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("AssemblyValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReportValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DesignValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion
	}

	/// <summary>
	/// Attributklasse für alle CAtrribState Instanzen
	/// </summary>
	public class CAttribStateSet : CDbSet
	{
		public CAttribState this[int nIndex]
		{
			get { return (CAttribState) GetObject(nIndex); }
		}
		internal override CDbTable GetObject(int nIndex)
		{
			// Each call constructs a fresh CAttribState from the DataSet row, so returned objects
			// are not shared.
			CAttribState obj = new CAttribState(Database, DataSet.Tables[this.TableName].Rows[nIndex], true);

			return obj;
		}

		#region Konstruktoren
		internal CAttribStateSet(CDatabase Database, string csSqlCommand) 
            : base(Database)
		{
			this.CommandText = csSqlCommand;
		}
		public CAttribStateSet(CDatabase Database) 
            : base(Database)
		{
			// TableName is read here, so it must already hold the value assigned in Init.
			this.CommandText = "SELECT * FROM " + this.TableName;
		}
		internal CAttribStateSet(CDatabase Database, int nCount) 
            : base(Database)
		{
			// With nCount 50 this gives "SELECT TOP 50 * FROM tabAttribState".
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		internal CAttribStateSet(CDatabase Database, IDbCommand cmd) 
            : base(Database)
		{
			// The given command is used as is, and CommandText is left unset.
			objSelectCommand = cmd;
		}
		#endregion
	
		#region Init
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribState";
		}
		#endregion
	}
}
