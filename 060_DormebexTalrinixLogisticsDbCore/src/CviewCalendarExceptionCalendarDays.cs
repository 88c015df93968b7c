/*
 * Represents one row of the viewCalendarExceptionCalendarDays view as a read-only object with nine
 * attributes that Init registers and the properties reach through GetAttrib by the same name. Each
 * row pairs an exception, with its ID, type, name and times, with a calendar day and its times,
 * and also carries an ExceptionCalendarDayRelationID. Unlike CviewCalendarException, no ObjectID
 * attribute is registered here. Update and Delete throw NotSupportedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CviewCalendarExceptionCalendarDays : CDbTable
    {
        public CviewCalendarExceptionCalendarDays(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        /// <summary>
        /// Wraps an existing DataRow, handing bPopulate to the base unchanged.
        /// </summary>
        public CviewCalendarExceptionCalendarDays(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Both write methods throw, so this object only reads its row.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public Guid ExceptionID 
        {
            get { return GetAttrib("ExceptionID").Guid; } 
            set { GetAttrib("ExceptionID").Guid = value; } 
        }

        /// <summary>
        /// Int16, read through Short, matching the SmallInt type registered in Init.
        /// </summary>
        public Int16 ExceptionType 
        {
            get { return GetAttrib("ExceptionType").Short; } 
            set { GetAttrib("ExceptionType").Short = value; } 
        }

        /// <summary>
        /// CalendarDayID and its start and end times describe the day side of the row, next to the
        /// exception's own ExceptionStartTime and ExceptionEndTime.
        /// </summary>
        public Guid CalendarDayID 
        {
            get { return GetAttrib("CalendarDayID").Guid; } 
            set { GetAttrib("CalendarDayID").Guid = value; } 
        }

        public DateTime CalendarDayStartTime 
        {
            get { return GetAttrib("CalendarDayStartTime").DateTime; } 
            set { GetAttrib("CalendarDayStartTime").DateTime = value; } 
        }

        public DateTime CalendarDayEndTime 
        {
            get { return GetAttrib("CalendarDayEndTime").DateTime; } 
            set { GetAttrib("CalendarDayEndTime").DateTime = value; } 
        }
                 
        public Guid ExceptionCalendarDayRelationID 
        {
            get { return GetAttrib("ExceptionCalendarDayRelationID").Guid; } 
            set { GetAttrib("ExceptionCalendarDayRelationID").Guid = value; } 
        }
        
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
              
        public string ExceptionName
        {
            get { return GetAttrib("ExceptionName").String; } 
            set { GetAttrib("ExceptionName").String = value; } 
        }
        
        /// <summary>
        /// Sets TableName after base setup and registers the nine attributes; a property whose name
        /// string is missing from this list has no attribute for GetAttrib to find.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "viewCalendarExceptionCalendarDays";

            AddAttrib(new CDbAttrib("ExceptionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CalendarDayID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CalendarDayStartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CalendarDayEndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionCalendarDayRelationID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionStartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionEndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        }
    }
}
