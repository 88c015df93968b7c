/*
 * Holds one read-only row of the viewCalendarWeekDays view as typed properties. Init registers
 * nine named columns, and each property reads or writes its attribute through the same name
 * string, so renaming a column in one place means renaming it in the other. Update and Delete
 * throw, so an instance is filled from a DataRow and only read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewCalendarWeekDay : CDbTable
    {
        #region Constructors
        public CViewCalendarWeekDay(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        /// <summary>
        /// Used by CViewCalendarWeekDaySet.GetObject, which passes a row from its filled DataSet
        /// and true for bPopulate.
        /// </summary>
        public CViewCalendarWeekDay(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        #endregion Constructors

        /// <summary>
        /// Throws NotSupportedException on every call, so values changed through the setters cannot
        /// be saved through this class.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Throws the same way, so rows of this view are never removed through it.
        /// </summary>
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }		
		#region Public Properties
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		
		public string Name
		{
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}
		
		public Guid ParentID
		{
			get { return GetAttrib("ParentID").Guid; }
			set { GetAttrib("ParentID").Guid = value; }
		}
		
		public Guid MandantID
		{
			get { return GetAttrib("MandantID").Guid; }
			set { GetAttrib("MandantID").Guid = value; }
		}
		
		public Boolean IsObjectValid
		{
			get { return GetAttrib("IsObjectValid").Bit; }
			set { GetAttrib("IsObjectValid").Bit = value; }
		}
		
		public Guid DayID
		{
			get { return GetAttrib("DayID").Guid; }
			set { GetAttrib("DayID").Guid = value; }
		}
		
		/// <summary>
		/// Read as a 16-bit value to match the SmallInt column registered for DayNumber in Init.
		/// </summary>
		public Int16 DayNumber
		{
			get { return GetAttrib("DayNumber").Short; }
			set { GetAttrib("DayNumber").Short = value; }
		}
		
		public Boolean DayIsWorking
		{
			get { return GetAttrib("DayIsWorking").Bit; }
			set { GetAttrib("DayIsWorking").Bit = value; }
		}
		
		public Guid CalendarWeekDayRelationID
		{
			get { return GetAttrib("CalendarWeekDayRelationID").Guid; }
			set { GetAttrib("CalendarWeekDayRelationID").Guid = value; }
		}
		

		#endregion Public Properties
	
		#region CDbObject overrides
		/// <summary>
		/// Runs base.Init first, then names the view and registers each column. All nine are added
		/// as ATTRIB, with no PKEY. The name strings must match the ones the properties pass to
		/// GetAttrib, or a lookup will miss.
		/// </summary>
		protected override void Init()
		{
			base.Init();		
			TableName = "viewCalendarWeekDays";		
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DayID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DayNumber", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DayIsWorking", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CalendarWeekDayRelationID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			
		}
		#endregion CDbObject overrides
	}
}
