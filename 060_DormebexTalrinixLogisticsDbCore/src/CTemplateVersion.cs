/*
 * Maps rows of tabTemplateVersion to typed properties and reads sets of them. CScheduleSet reads a
 * count result under the table name Schedule. CTemplateVersion declares its seven columns in Init
 * and reaches them through GetAttrib by the same names. CTemplateVersionSet wraps the row at an
 * index in a new CTemplateVersion on every read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// One row of tabTemplateVersion: the version (major, minor, update major and minor) and release date of a
    /// database script file, written when the script was run (UpdateDate).
    /// </summary>
    public class CTemplateVersion : CDbTable
    {
        public string FileName
        {
            get { return GetAttrib("FileName").String; }
            set { GetAttrib("FileName").String = value; }
        }

        public int Major
        {
            get { return GetAttrib("Major").Int; }
            set { GetAttrib("Major").Int = value; }
        }

        public int Minor
        {
            get { return GetAttrib("Minor").Int; }
            set { GetAttrib("Minor").Int = value; }
        }

        public int UpdateMajor
        {
            get { return GetAttrib("UpdateMajor").Int; }
            set { GetAttrib("UpdateMajor").Int = value; }
        }

        public int UpdateMinor
        {
            get { return GetAttrib("UpdateMinor").Int; }
            set { GetAttrib("UpdateMinor").Int = value; }
        }

        public DateTime ReleaseDate
        {
            get { return GetAttrib("ReleaseDate").DateTime; }
            set { GetAttrib("ReleaseDate").DateTime = value; }
        }

        public DateTime UpdateDate
        {
            get { return GetAttrib("UpdateDate").DateTime; }
            set { GetAttrib("UpdateDate").DateTime = value; }
        }

        /// <summary>True for the all-zero version that stands for a script that was never run (not read from the table).</summary>
        public bool IsNull
        {
            // The result depends only on IsPopulated and never looks at the version numbers.
            get { return !IsPopulated; }
        }

        public CTemplateVersion()
            : base()
        {
        }

        public CTemplateVersion(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CTemplateVersion(CDatabase Database, int major, int minor, int updateMajor, int updateMinor, DateTime releaseDate, DateTime updateDate)
            : base(Database)
        {
            // FileName is not among the parameters, and this constructor does not set it.
            Major = major;
            Minor = minor;
            UpdateMajor = updateMajor;
            UpdateMinor = updateMinor;
            ReleaseDate = releaseDate;
            UpdateDate = updateDate;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabTemplateVersion";
            // Both FileName and UpdateDate carry the PKEY flag. The key is therefore the pair, and
            // two runs of one file differ by their UpdateDate.
            AddAttrib(new CDbAttrib("FileName", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Major", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Minor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UpdateMajor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UpdateMinor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReleaseDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UpdateDate", SqlDbType.DateTime, CDbAttrib.PKEY, false));
        }
    }

    public class CTemplateVersionSet : CDbSet
    {
        public new CTemplateVersion this[int nIndex]
        {
            get { return (CTemplateVersion)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Every read builds a new CTemplateVersion over the row at nIndex.
            return new CTemplateVersion(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        internal CTemplateVersionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The query text is kept as given, and the constructor is internal to this library.
            CommandText = csSqlCommand;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabTemplateVersion";
        }
    }

    /// <summary>
    /// The schedule of a state: per element type (its ResourceNameID) the number of elements in that state (Count).
    /// </summary>
    public class CScheduleSet : CDbSet
    {
        /// <summary>
        /// Unlike the other sets it has no row class. It defines no typed indexer and no GetObject.
        /// </summary>
        internal CScheduleSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        protected override void Init()
        {
            base.Init();
            // Schedule names the result table in the set's DataSet, not a tab table.
            TableName = "Schedule";
        }
    }
}
