/*
 * Represents one read-only shift definition from viewShiftDef, with a number, start and end time,
 * plus a ShiftLength held only in memory. Init registers the Number, StartTime and EndTime
 * columns, which the properties expose under Shift-prefixed names. AttribShift loads or builds the
 * linked CAttribShift by ObjectID on first read. On later reads it copies this row's number and
 * start time into it. Its setter copies number, start and length from a given CAttribShift into
 * this row and then into the cached object.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CShiftDef : CDbTableExMandant
    {
        #region Constructor and Abstract Metods
        public CShiftDef(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        public CShiftDef(CDatabase Database, Guid ObjectID) 
            : base(Database)
        {
            // Writes the identifier into the ObjectID attribute directly; no other column is
            // filled.
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        public override void Update()
        {
            // Every call throws NotSupportedException; nothing is saved through this object.
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }
        #endregion

        #region Properties

        public int ShiftNumber
        {
            get
            {
                // Reads the column registered as Number, exposed here as ShiftNumber.
                return GetAttrib("Number").Int;
            }
            set
            {
                GetAttrib("Number").Int = value;
            }
        }

        public DateTime ShiftStartTime
        {
            get
            {
                return GetAttrib("StartTime").DateTime;
            }
            set
            {
                GetAttrib("StartTime").DateTime = value;
            }
        }

        /// <summary>
        /// There is no setter, so the end time only ever comes from the loaded row.
        /// </summary>
        public DateTime ShiftEndTime
        {
            get
            {
                return GetAttrib("EndTime").DateTime;
            }
        }

        /// <summary>
        /// Not a registered column. It starts as TimeSpan.Zero and is not filled from the row, so
        /// it only holds what a caller or the AttribShift setter assigns.
        /// </summary>
        private TimeSpan shiftLength;
        public TimeSpan ShiftLength
        {
            get
            {
                return shiftLength;
            }
            set
            {
                shiftLength = value;
            }
        }
        #endregion
        #region CDbTable Related Members

        protected override void Init()
        {
            base.Init();

            TableName = "viewShiftDef";

            AddAttrib(
                new CDbAttrib
                     (
                         "Number",
                         SqlDbType.Int,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "StartTime",
                         SqlDbType.DateTime,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "EndTime",
                         SqlDbType.DateTime,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
        }
        #endregion

        CAttribShift attribShift;

        /// <summary>
        /// Linked shift attribute object, cached after the first read.
        /// </summary>
        public override CAttribShift AttribShift
        {
            get
            {
                if (attribShift == null)
                {
                    // Only the first read looks the record up by ObjectID.
                    attribShift = Database.GetAttribShift(ObjectID);
                    if (attribShift == null)
                    {
                        // A new record ends at start plus the in-memory ShiftLength. For example,
                        // start 06:00 with ShiftLength 8 hours gives end 14:00; with the default
                        // zero length, start and end are equal.
                        attribShift = new
                         CAttribShift(Database, ObjectID, ShiftNumber, ShiftStartTime, ShiftStartTime+ShiftLength);
                    }
                }
                else
                {
                    // Later reads push this row's number and start time into the cached object,
                    // then recompute its length from its own end and the new start. For example,
                    // end 14:00 and start 06:00 give 8 hours.
                    attribShift.Number = ShiftNumber;
                    attribShift.StartTime = ShiftStartTime;
                    attribShift.ShiftLength = attribShift.EndTime - attribShift.StartTime;
                }

                return attribShift;
            }
            set
            {
                // A null value is ignored. Otherwise the assigned object is not cached; its values
                // are copied into this row.
                if (value != null)
                {
                    ShiftNumber = value.Number;
                    ShiftStartTime = value.StartTime;
                    // For a value running 22:00 to 06:00 on the next day, the length is 8 hours.
                    ShiftLength = value.EndTime-value.StartTime;
                    // The new length moves the end of this object's own shift row, so the
                    // getter works the length out from the new end.
                    AttribShift.ShiftLength = ShiftLength;
                }
            }
        }
    }
}
