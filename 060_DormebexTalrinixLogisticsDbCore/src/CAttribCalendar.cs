#if !__MOBILE__
using System;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{

    public class CAttribCalendar : CDbTable
    {

        #region Properties

        public Guid AttribCalendarID
        {
            get
            {
                return GetAttrib("AttribCalendarID").Guid;
            }
            set
            {
                GetAttrib("AttribCalendarID").Guid = value;
            }
        }

        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
            set
            {
                GetAttrib("ObjectID").Guid = value;
            }
        }

        /// <summary>
        /// If a calendar's base attribut is IsBase = true, the reinforcementsteels of the specific location (being defined by ObjectID)
        /// are setup in a built time calendar.
        /// The schedule of assembling, delivery and assembling can be planed in a seperated time calendar (base = false).
        /// </summary>
        public bool IsBase
        {
            get
            {
                return GetAttrib("IsBase").Bit;
            }
            set
            {
                GetAttrib("IsBase").Bit = value;
            }
        }

        public int Revision
        {
            get
            {
                return GetAttrib("Revision").Int;
            }
            set
            {
                GetAttrib("Revision").Int = value;
            }
        }

        public int Type
        {
            get
            {
                return GetAttrib("Type").Int;
            }
            set
            {
                GetAttrib("Type").Int = value;
            }
        }

        public double ReferenceValue
        {
            get
            {
                return GetAttrib("ReferenceValue").Double;
            }
            set
            {
                GetAttrib("ReferenceValue").Double = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a CAttribCalendar by attributes from a source object and generates a new data row in the database.
        /// </summary>
        public CAttribCalendar(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribCalendarID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// Instantiates a CAttribCalendar object and loades a data row from the database.
        /// </summary>
        public CAttribCalendar(CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        #endregion

        #region Init
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribCalendar";
            AddAttrib(new CDbAttrib("AttribCalendarID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsBase", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReferenceValue", SqlDbType.Float, CDbAttrib.ATTRIB, false));

        }
        #endregion

        /// <summary>
        /// Calendar is type default
        /// </summary>
        public static readonly int TYPE_DEFAULT = 0;

        /// <summary>
        /// Calendar is type percentage
        /// </summary>
        public static readonly int TYPE_PERCENTAGE = 1;

    }

}
#endif
