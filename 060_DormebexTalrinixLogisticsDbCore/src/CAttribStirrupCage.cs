/*
 * Maps one row of tabAttribStirrupCage onto typed properties. Init declares fourteen columns, and
 * every property reads or writes its column by name through GetAttrib, converting to int or
 * double. The geometry is held as eight overlap values, a start and an end for each of left,
 * right, top and bottom, plus the cage length, all stored as SQL Float doubles. Rows come either
 * from CAttribStirrupCageSet, which wraps loaded DataRows, or from the constructors here, which
 * fill values in memory.
 */
using System;

using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribStirrupCage : CDbTable
    {
        public System.Guid AttribStirrupCageID
        {
            get { return GetAttrib("AttribStirrupCageID").Guid; }
            set { GetAttrib("AttribStirrupCageID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public int Number
        {
            get { return GetAttrib("Number").Int; }
            set { GetAttrib("Number").Int = value; }
        }

        public int GroupNumber
        {
            get { return GetAttrib("GroupNumber").Int; }
            set { GetAttrib("GroupNumber").Int = value; }
        }

        /// <summary>
        /// Each side has a start and an end value. The class stores them as given and does not
        /// check that a start lies below its end.
        /// </summary>
        public double OverlapLeftStart
        {
            get { return GetAttrib("OverlapLeftStart").Double; }
            set { GetAttrib("OverlapLeftStart").Double = value; }
        }

        public double OverlapLeftEnd
        {
            get { return GetAttrib("OverlapLeftEnd").Double; }
            set { GetAttrib("OverlapLeftEnd").Double = value; }
        }

        public double OverlapRightStart
        {
            get { return GetAttrib("OverlapRightStart").Double; }
            set { GetAttrib("OverlapRightStart").Double = value; }
        }

        public double OverlapRightEnd
        {
            get { return GetAttrib("OverlapRightEnd").Double; }
            set { GetAttrib("OverlapRightEnd").Double = value; }
        }

        public double OverlapTopStart
        {
            get { return GetAttrib("OverlapTopStart").Double; }
            set { GetAttrib("OverlapTopStart").Double = value; }
        }

        public double OverlapTopEnd
        {
            get { return GetAttrib("OverlapTopEnd").Double; }
            set { GetAttrib("OverlapTopEnd").Double = value; }
        }

        public double OverlapBottomStart
        {
            get { return GetAttrib("OverlapBottomStart").Double; }
            set { GetAttrib("OverlapBottomStart").Double = value; }
        }

        public double OverlapBottomEnd
        {
            get { return GetAttrib("OverlapBottomEnd").Double; }
            set { GetAttrib("OverlapBottomEnd").Double = value; }
        }

        public double StirrupCageLength
        {
            get { return GetAttrib("StirrupCageLength").Double; }
            set { GetAttrib("StirrupCageLength").Double = value; }
        }
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }


        /// <summary>
        /// Passes no database to the base, unlike the other constructors.
        /// </summary>
        public CAttribStirrupCage()
        {
        }

        /// <summary>
        /// Wraps an existing DataRow, such as the one CAttribStirrupCageSet.GetObject passes; that
        /// caller always gives true for bPopulate.
        /// </summary>
        public CAttribStirrupCage(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate) { }

        /// <summary>
        /// Sets only AttribStirrupCageID; every other column keeps the value its attribute starts
        /// with.
        /// </summary>
        public CAttribStirrupCage(CDatabase Database, System.Guid attribstirrupcageID)
            : base(Database)
        {
            GetAttrib("AttribStirrupCageID").Guid = attribstirrupcageID;
        }
        /// <summary>
        /// Builds a new cage row in memory. A fresh Guid becomes AttribStirrupCageID, and each
        /// argument is copied into its column in turn. Revision is not assigned. The arguments map
        /// by position, and all eight overlaps are doubles, so swapping two of them stores them in
        /// the wrong columns without any error.
        /// </summary>
        public CAttribStirrupCage(CDatabase Database,
                                  System.Guid objectID,
                                  int number,
                                  int groupnumber,
                                  double overlapleftstart,
                                  double overlapleftend,
                              double overlaprightstart,
                                double overlaprightend,
                                  double overlaptopstart,
                              double overlaptopend,
                                  double overlapbottomstart,
                                double overlapbottomend,
                                double stirrupcagelength
                                  )
            : base(Database)
        {
            GetAttrib("AttribStirrupCageID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("Number").Int = number;
            GetAttrib("GroupNumber").Int = groupnumber;

            GetAttrib("OverlapLeftStart").Double = overlapleftstart;

            GetAttrib("OverlapLeftEnd").Double = overlapleftend;

            GetAttrib("OverlapRightStart").Double = overlaprightstart;

            GetAttrib("OverlapRightEnd").Double = overlaprightend;

            GetAttrib("OverlapTopStart").Double = overlaptopstart;

            GetAttrib("OverlapTopEnd").Double = overlaptopend;

            GetAttrib("OverlapBottomStart").Double = overlapbottomstart;

            GetAttrib("OverlapBottomEnd").Double = overlapbottomend;

            GetAttrib("StirrupCageLength").Double = stirrupcagelength;

        }


        /// <summary>
        /// Column names here must match the strings the properties and constructors pass to
        /// GetAttrib, because every column is looked up by that name.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribStirrupCage";

            AddAttrib(new CDbAttrib("AttribStirrupCageID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Number", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GroupNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // SQL Float is double precision, which matches the double properties that read these
            // eight overlap columns and the length.
            AddAttrib(new CDbAttrib("OverlapLeftStart", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapLeftEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapRightStart", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapRightEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapTopStart", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapTopEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapBottomStart", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapBottomEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StirrupCageLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Revision is declared here, but neither creating constructor assigns it.
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

    }
}
