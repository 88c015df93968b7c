/*
 * Exposes one read-only row of viewCalendarExceptionWeekDays, with a week day's number, working
 * flag and ID alongside an exception's ID, start and end time, type and name. Init registers nine
 * columns, each read back by the property with the same name, and Update and Delete throw
 * NotSupportedException.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CviewCalendarExceptionWeekDays : CDbTable
	{
		#region Constructors
        public CviewCalendarExceptionWeekDays(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        /// <summary>
        /// Called by CviewCalendarExceptionWeekDaysSet.GetObject with a row from the filled set.
        /// </summary>
        public CviewCalendarExceptionWeekDays(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        #endregion Constructors

        /// <summary>
        /// Throws, so rows of this view can be read through this class but not saved or deleted.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }		
		#region Public Properties
		/// <summary>
		/// Int16 because WeekDayDayNumber is registered as SmallInt.
		/// </summary>
		public Int16 WeekDayDayNumber
		{
			get { return GetAttrib("WeekDayDayNumber").Short; }
			set { GetAttrib("WeekDayDayNumber").Short = value; }
		}
		
		public Boolean WeekDayIsWorking
		{
			get { return GetAttrib("WeekDayIsWorking").Bit; }
			set { GetAttrib("WeekDayIsWorking").Bit = value; }
		}
		
		public Guid WeekDayID
		{
			get { return GetAttrib("WeekDayID").Guid; }
			set { GetAttrib("WeekDayID").Guid = value; }
		}
		
		public Guid ExceptionWeekDayRelationID
		{
			get { return GetAttrib("ExceptionWeekDayRelationID").Guid; }
			set { GetAttrib("ExceptionWeekDayRelationID").Guid = value; }
		}
		
		public Guid ExceptionID
		{
			get { return GetAttrib("ExceptionID").Guid; }
			set { GetAttrib("ExceptionID").Guid = value; }
		}
		
		/// <summary>
		/// ExceptionStartTime and ExceptionEndTime are read independently; nothing in this class
		/// compares them.
		/// </summary>
		public DateTime ExceptionStartTime
		{
			get { return GetAttrib("ExceptionStartTime").DateTime; }
			set { GetAttrib("ExceptionStartTime").DateTime = value; }
		}
		
		public DateTime ExceptionEndTime
		{
			get { return GetAttrib("ExceptionEndTime").DateTime; }
			set { GetAttrib("ExceptionEndTime").DateTime = value; }
		}
		
		/// <summary>
		/// Read as Int16 to match the SmallInt column registered for it.
		/// </summary>
		public Int16 ExceptionType
		{
			get { return GetAttrib("ExceptionType").Short; }
			set { GetAttrib("ExceptionType").Short = value; }
		}

        public string ExceptionName
        {
            get { return GetAttrib("ExceptionName").String; }
            set { GetAttrib("ExceptionName").String = value; }
        }

		#endregion Public Properties
	
		#region CDbObject overrides
		/// <summary>
		/// No attribute is marked as a key; all nine are ATTRIB. base.Init runs first, so these are
		/// added after whatever it registers.
		/// </summary>
		protected override void Init()
		{
			base.Init();		
			TableName = "viewCalendarExceptionWeekDays";		
			AddAttrib(new CDbAttrib("WeekDayDayNumber", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("WeekDayIsWorking", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("WeekDayID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionWeekDayRelationID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionStartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionEndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExceptionName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			
		}
		#endregion CDbObject overrides
	}
}
