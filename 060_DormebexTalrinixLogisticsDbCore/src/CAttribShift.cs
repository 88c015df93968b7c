/*
 * Maps a row of tabAttribShift to a shift with a start, an end and a length that is kept only in
 * memory. Both filling constructors derive ShiftLength as EndTime minus StartTime and then set
 * bInitialized. After that, changing StartTime or ShiftLength recomputes EndTime, whose setter is
 * private. CAttribShiftSet loads rows with a SELECT and turns each indexed row into a new
 * CAttribShift.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	// Klasse CAttribShift
	public class CAttribShift : CDbTable
	{
		/// <summary>
		/// Not a column: it is derived in the constructors and changed only through ShiftLength.
		/// </summary>
		private TimeSpan	length;
		/// <summary>
		/// Stays false while the constructors fill the row, so the setters do not overwrite EndTime
		/// before the length is known; the parameterless constructor never sets it.
		/// </summary>
		private bool		bInitialized = false;

		#region AttribShiftID
		public Guid AttriShiftID
		{
			get { return GetAttrib("AttribShiftID").Guid; }
			set { GetAttrib("AttribShiftID").Guid = value; }
		}
		#endregion
		#region ObjectID
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		#endregion
		#region Number
		public int Number
		{
			get { return GetAttrib("Number").Int; }
			set { GetAttrib("Number").Int = value; }
		}
		#endregion
		#region Start
		public DateTime StartTime
		{
			get { return GetAttrib("StartTime").DateTime; }
			set 
			{
				GetAttrib("StartTime").DateTime = value;

				// Keeps the length and moves the end: with start 08:00 and length 8h, a new start
				// of 10:00 gives EndTime 18:00.
				if(bInitialized)
				{
					EndTime = value + ShiftLength;
				}
			}
		}
		#endregion
		#region Länge
		public TimeSpan ShiftLength
		{
			get { return length; }
			set 
			{
				length = value;

				// With start 08:00, a new length of 6h gives EndTime 14:00.
				if(bInitialized)
				{
					EndTime = StartTime + value;
				}
			}
		}
		#endregion
		#region Ende
		public DateTime EndTime
		{
			get { return GetAttrib("EndTime").DateTime; }
			private set { GetAttrib("EndTime").DateTime = value; }
		}
		#endregion
		#region Revision
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		#endregion

		public CAttribShift()
		{
		}

		public CAttribShift(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
			// Runs before bInitialized is set, so it only records the loaded length and leaves
			// EndTime as read from the row.
			ShiftLength = EndTime - StartTime;
			bInitialized = true;
		}

		// Jede Zeile muss eindeutig sein, also eindeutige ID übergeben
		public CAttribShift(CDatabase Database, Guid ObjectID, int Number, DateTime StartTime, DateTime EndTime) : base(Database)
		{
			// The attribs are written directly, so the StartTime setter's EndTime logic is not
			// involved while the row is filled.
			GetAttrib("AttribShiftID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid		= ObjectID;
			GetAttrib("Number").Int			= Number;
			GetAttrib("StartTime").DateTime	= StartTime;
			GetAttrib("EndTime").DateTime	= EndTime;

			// The this. prefix is needed because the constructor parameters hide the properties of
			// the same names.
			ShiftLength = this.EndTime - this.StartTime;
			bInitialized = true;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribShift";

			// AttribShiftID is registered as FKEY and ObjectID as PKEY, the reverse of
			// tabAttribTortetra.
			AddAttrib(new CDbAttrib("AttribShiftID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Number", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	// Klasse CAttribShiftSet
	public class CAttribShiftSet : CDbSet
	{
		#region Indexer
		public CAttribShift this[int nIndex]
		{
			// Each access constructs a new CAttribShift from the DataSet row, so edits on one
			// returned object are not seen through another access to the same index.
			get { return (CAttribShift) GetObject(nIndex); }
		}
		#endregion
		#region GetObject
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribShift obj = new CAttribShift(Database, DataSet.Tables[this.TableName].Rows[nIndex], true);

			return obj;
		}
		#endregion

		internal CAttribShiftSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			this.CommandText = csSqlCommand;
		}
		public CAttribShiftSet(CDatabase Database) : base(Database)
		{
			// TableName is read here, so it must already hold the value assigned in Init.
			this.CommandText = "SELECT * FROM " + this.TableName;
		}
		internal CAttribShiftSet(CDatabase Database, int nCount) : base(Database)
		{
			// With nCount 10 this gives "SELECT TOP 10 * FROM tabAttribShift".
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		internal CAttribShiftSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// The given command is used as is, and CommandText is left unset.
			objSelectCommand = cmd;
		}

		#region Init
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribShift";
		}
		#endregion
	}
}
