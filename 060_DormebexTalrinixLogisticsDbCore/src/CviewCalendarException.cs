/*
 * Represents one row of the viewCalendarException view as a read-only object holding twelve
 * attributes, ObjectID among them, which Init registers and each property reaches through
 * GetAttrib by the same name. A row carries the object's own fields, such as Name, Description,
 * UserRoleID and MandantID, next to the fields of an exception: its ID, start and end times, type,
 * name and validity flag. Update and Delete throw NotSupportedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CviewCalendarException : CDbTable
    {
        public CviewCalendarException(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        /// <summary>
        /// Wraps an existing DataRow; bPopulate is handed to the base unchanged.
        /// </summary>
        public CviewCalendarException(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }


        /// <summary>
        /// Unlike CUser, this class registers ObjectID itself in Init, so this property and the
        /// attribute named there must stay in step.
        /// </summary>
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

        public string Description 
        {
            get { return GetAttrib("Description").String; } 
            set { GetAttrib("Description").String = value; } 
        }

        public Guid UserRoleID 
        {
            get { return GetAttrib("UserRoleID").Guid; } 
            set { GetAttrib("UserRoleID").Guid = value; } 
        }

        public Guid MandantID 
        {
            get { return GetAttrib("MandantID").Guid; } 
            set { GetAttrib("MandantID").Guid = value; } 
        }

        /// <summary>
        /// Read through the Bit accessor, matching the Bit type given in Init; the object has its
        /// own validity flag here, apart from IsExceptionValid.
        /// </summary>
        public bool IsObjectValid 
        {
            get { return GetAttrib("IsObjectValid").Bit; } 
            set { GetAttrib("IsObjectValid").Bit = value; } 
        }

        public Guid ExceptionID 
        {
            get { return GetAttrib("ExceptionID").Guid; } 
            set { GetAttrib("ExceptionID").Guid = value; } 
        }

        /// <summary>
        /// The start and end times of the exception are separate attributes, both registered as
        /// SqlDbType.DateTime.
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
        /// Int16 matches the SmallInt type registered for this attribute in Init and is read
        /// through the Short accessor.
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

        public bool IsExceptionValid 
        {
            get { return GetAttrib("IsExceptionValid").Bit; } 
            set { GetAttrib("IsExceptionValid").Bit = value; } 
        }


        /// <summary>
        /// Sets TableName and registers the twelve attributes after base setup; each name here must
        /// match the string its property uses, and each SqlDbType pairs with that property's
        /// accessor, such as UniqueIdentifier with Guid and NVarChar with String.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "viewCalendarException";

            
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionStartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionEndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsExceptionValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        }
    }
}
