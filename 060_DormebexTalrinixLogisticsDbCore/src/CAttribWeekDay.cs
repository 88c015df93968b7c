/*
 * Wraps rows of tabAttribWeekDay, each giving a DayNumber and an IsWorking flag for an owning
 * object, and supplies a read-only set that loads rows through a stored SELECT. Properties read
 * and write attributes by the column names registered in Init. Each time the set's indexer is
 * read, it creates a new CAttribWeekDay over the DataRow at that position.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Class AttribWeekDay
    /// </summary>
    public class CAttribWeekDay : CDbTable
    {
        #region Attribute Properties

        public Guid AttribWeekDayID
        {
            get { return GetAttrib("AttribWeekDayID").Guid; }
            set { GetAttrib("AttribWeekDayID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// DayNumber is a short with no range check here, and this code does not fix which number
        /// stands for which weekday.
        /// </summary>
        public short DayNumber
        {
            get { return GetAttrib("DayNumber").Short; }
            set { GetAttrib("DayNumber").Short = value; }
        }

        public bool IsWorking
        {
            get { return GetAttrib("IsWorking").Bit; }
            set { GetAttrib("IsWorking").Bit = value; }
        }

        #endregion

        #region Constructors

        public CAttribWeekDay(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // A new PKEY value is made for each call, and since DefaultValues assigns nothing,
            // this constructor leaves DayNumber and IsWorking unset.
            GetAttrib("AttribWeekDayID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }

        /// <summary>
        /// This constructor does not call DefaultValues, so a loaded row keeps all its stored
        /// values.
        /// </summary>
        public CAttribWeekDay(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

		public void DefaultValues()
		{
		}

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribWeekDay";

            AddAttrib(new CDbAttrib("AttribWeekDayID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DayNumber", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("IsWorking", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
		}
        #endregion
    }

    /// <summary>
    /// Collection of CAttribWeekDay objects.  This class is read-only.
    /// </summary>
    public class CAttribWeekDaySet : CDbSet
    {
        public new CAttribWeekDay this[int nIndex]
        {
            get { return (CAttribWeekDay)GetObject(nIndex); }
        }

        /// <summary>
        /// Return a typed object based on the _Set.
        /// </summary>
        /// <param name="nIndex">Object reference to retrieve</param>
        /// <returns>CAttribWeekDay</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // An index outside the loaded rows throws from the DataRowCollection indexer, and a
            // valid index yields a new object on every call.
            CAttribWeekDay p = new CAttribWeekDay(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return p;
        }

        #region Constructor

        internal CAttribWeekDaySet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The SQL text is stored exactly as given and is not checked here.
            CommandText = csSqlCommand;
        }

        internal CAttribWeekDaySet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Get the first n rows of a Select
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="nCount">Number of rows to return</param>
        internal CAttribWeekDaySet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 7 the text becomes "SELECT TOP 7 * FROM " followed by the table name,
            // and a count of 0 returns no rows.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribWeekDay";
        }
        #endregion
    }
}
