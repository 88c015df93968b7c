/*
 * Maps rows of tabAttribPlanningLog to CAttribPlanningLog objects. Each row records a status
 * change of an object with its type, original and final status, date, reason, details and a spare
 * stock element. The entity's properties and its constructor both go straight to the named columns
 * through GetAttrib. CAttribPlanningLogSet loads such rows; its SQL-string constructor is public
 * and calls Populate at once, while its other constructors only record the query or command.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningLog : CDbTable
	{
		/// <summary>
		/// The property is spelled AttriPlanningLogID, but it reads and writes the
		/// AttribPlanningLogID column, which Init registers as the primary key.
		/// </summary>
		public Guid AttriPlanningLogID
		{
			get { return GetAttrib("AttribPlanningLogID").Guid; }
			set { GetAttrib("AttribPlanningLogID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { this.GetAttrib("ObjectID").Guid = value; }
		}
		public Guid Type
		{
			get { return GetAttrib("Type").Guid; }
			set { this.GetAttrib("Type").Guid = value; }
		}
		public Guid OriginalStatus
		{
			get { return GetAttrib("OriginalStatus").Guid; }
			set { this.GetAttrib("OriginalStatus").Guid = value; }
		}
		public Guid FinalStatus
		{
			get { return GetAttrib("FinalStatus").Guid; }
			set { this.GetAttrib("FinalStatus").Guid = value; }
		}
		public DateTime Date
		{
			get { return GetAttrib("Date").DateTime; }
			set { this.GetAttrib("Date").DateTime = value; }
		}
		public string Reason
		{
			get { return GetAttrib("Reason").String; }
			set { this.GetAttrib("Reason").String = value; }
		}
		public string Details
		{
			get { return GetAttrib("Details").String; }
			set { this.GetAttrib("Details").String = value; }
		}
		/// <summary>
		/// Holds the spare stock element passed to the full constructor; it is stored like any
		/// other GUID attribute.
		/// </summary>
		public Guid SpareStockElementID
		{
			get { return this.GetAttrib( "SpareStockElementID" ).Guid; }
			set { this.GetAttrib( "SpareStockElementID" ).Guid = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		//----------------------------------------------------------
		public CAttribPlanningLog(CDatabase Database, System.Data.DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		//----------------------------------------------------------
		public CAttribPlanningLog(	CDatabase Database,
									Guid elementID,
									Guid type,
									Guid originalStatus,
									Guid finalStatus,
									DateTime date,
									string reason,
									string details,
									Guid spareStockElementID)
			: base(Database)
		{
			// Only the log key is generated. All other values are taken from the arguments
			// unchanged, and Revision is not set.
			this.GetAttrib("AttribPlanningLogID").Guid = Guid.NewGuid();
			this.GetAttrib("ObjectID").Guid = elementID;
			this.GetAttrib("Type").Guid = type;
			this.GetAttrib("OriginalStatus").Guid = originalStatus;
			this.GetAttrib("FinalStatus").Guid = finalStatus;
			this.GetAttrib( "Date" ).DateTime = date;
			this.GetAttrib("Reason").String = reason;
			this.GetAttrib( "SpareStockElementID" ).Guid = spareStockElementID;
			this.GetAttrib("Details").String = details;
		}
		//----------------------------------------------------------
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribPlanningLog";

			AddAttrib(new CDbAttrib("AttribPlanningLogID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib( new CDbAttrib( "Type", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false ) );
			AddAttrib( new CDbAttrib( "OriginalStatus", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false ) );
			AddAttrib( new CDbAttrib( "FinalStatus", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false ) );
			// Reason and Details are both NVarChar columns, read and written through the String
			// accessor.
			AddAttrib(new CDbAttrib("Reason", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Details", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			// Date is registered after the string columns. Lookup is by name, so this order does
			// not have to follow the property order.
			AddAttrib(new CDbAttrib("Date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib( "Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false ) );
		}
	}

	public class CAttribPlanningLogSet : CDbSet
	{
		new public CAttribPlanningLog this[int nIndex]
		{
			get
			{
				return (CAttribPlanningLog)GetObject(nIndex);
			}
		}
		//----------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			// A new entity is created around the row at nIndex on every call, with bPopulate true.
			CAttribPlanningLog attribPlanningLog = new CAttribPlanningLog(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return attribPlanningLog;
		}
		//----------------------------------------------
		public CAttribPlanningLogSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
			// Populate is called here, before the constructor returns. The other constructors of
			// this set only store the query or command.
			Populate();
		}
		//----------------------------------------------
		public CAttribPlanningLogSet(CDatabase Database)
			: base(Database)
		{
			// The table name comes from Init, so this selects every row of tabAttribPlanningLog.
			CommandText = @"SELECT * FROM " + this.TableName;
		}
		//----------------------------------------------
		internal CAttribPlanningLogSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// nCount 3 gives "SELECT TOP 3 * FROM tabAttribPlanningLog".
			CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		//----------------------------------------------
		internal CAttribPlanningLogSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The supplied command becomes the select command, and no CommandText is built.
			objSelectCommand = cmd;
		}
		//----------------------------------------------
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningLog";
		}

	}
}
