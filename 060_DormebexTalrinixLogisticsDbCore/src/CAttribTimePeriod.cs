/*
 * Wraps rows of tabAttribTimePeriod, each a StartTime to EndTime span tied to an owning object,
 * with ExceptionType holding bit flags, and supplies static helpers that test, set and clear those
 * flags. The flags are TYPE_WORKING 1, TYPE_PATTERN 2 and TYPE_CALENDAR_DAY 4, so they combine in
 * one short without overlapping. CAttribTimePeriodSet builds the SELECT text and turns each
 * DataRow into a new CAttribTimePeriod when it is read.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Class AttribTimePeriod
    /// </summary>
    public class CAttribTimePeriod : CDbTable
    {
        /// <summary>
        /// Each flag is its own power of two, so a value of 3 means working and pattern are both
        /// set, and 5 means working and calendar day.
        /// </summary>
        public static readonly short TYPE_WORKING = 1;
        public static readonly short TYPE_PATTERN = 2;
        public static readonly short TYPE_CALENDAR_DAY = 4;

        #region Attribute Properties
        /// <summary>
        /// Returns true only when every bit of bn is set in value: checkState(3, 2) is true because
        /// 3 &amp; 2 = 2, checkState(3, 6) is false because 3 &amp; 6 = 2, and a bn of 0 always
        /// gives true.
        /// </summary>
        public static bool checkState(short value, short bn)
        {
            return (value & bn) == bn;
        }

        /// <summary>
        /// In C# the | of two shorts is an int, which is why the result is cast back; setState(1,
        /// 4) gives 5, and setting a bit that is already set leaves the value as it was.
        /// </summary>
        public static short setState(short value, short bn)
        {
            return (short)(value | bn);
        }

        public static short resetState(short value, short bn)
        {
            // Clears the bits of bn, so resetState(5, 1) gives 4, and clearing a bit that is not
            // set changes nothing: resetState(4, 1) is still 4.
            return (short)(value & ~bn);
        }

        public static bool isPatternType(short value)
        {
            // Tests only the pattern bit, so 2, 3 and 6 all count as pattern types whatever other
            // flags are set.
            return checkState(value, TYPE_PATTERN);
        }

        public Guid AttribTimePeriodID
        {
            get { return GetAttrib("AttribTimePeriodID").Guid; }
            set { GetAttrib("AttribTimePeriodID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// Nothing here checks that EndTime comes after StartTime.
        /// </summary>
        public DateTime StartTime
        {
            get { return GetAttrib("StartTime").DateTime; }
            set { GetAttrib("StartTime").DateTime = value; }
        }

        public DateTime EndTime
        {
            get { return GetAttrib("EndTime").DateTime; }
            set { GetAttrib("EndTime").DateTime = value; }
        }

        public short ExceptionType
        {
            get { return GetAttrib("ExceptionType").Short; }
            set { GetAttrib("ExceptionType").Short = value; }
        }

        #endregion

        #region Constructors

        public CAttribTimePeriod(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // A new PKEY value is generated for each call, and since DefaultValues assigns
            // nothing, this constructor leaves StartTime, EndTime and ExceptionType unset.
            GetAttrib("AttribTimePeriodID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }

        public CAttribTimePeriod(CDatabase Database, DataRow row, bool bPopulate)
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
            TableName = "tabAttribTimePeriod";

            AddAttrib(new CDbAttrib("AttribTimePeriodID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StartTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EndTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExceptionType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
        }
        #endregion
    }

    /// <summary>
    /// Collection of CAttribTimePeriod objects.  This class is read-only.
    /// </summary>
    public class CAttribTimePeriodSet : CDbSet
    {
        public new CAttribTimePeriod this[int nIndex]
        {
            get { return (CAttribTimePeriod)GetObject(nIndex); }
        }

        /// <summary>
        /// Return a typed object based on the _Set.
        /// </summary>
        /// <param name="nIndex">Object reference to retrieve</param>
        /// <returns>CAttribTimePeriod</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // An index outside the loaded rows throws from the DataRowCollection indexer.
            CAttribTimePeriod p = new CAttribTimePeriod(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return p;
        }

        #region Constructor

        internal CAttribTimePeriodSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribTimePeriodSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Get the first n rows of a Select
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="nCount">Number of rows to return</param>
        internal CAttribTimePeriodSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 10 the text becomes "SELECT TOP 10 * FROM " followed by the table name.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribTimePeriod";
        }
        #endregion
    }
}
