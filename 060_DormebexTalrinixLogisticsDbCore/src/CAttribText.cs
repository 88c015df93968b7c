/*
 * Represents one text row of tabAttribText. The row holds the string, rotation angle, font ID,
 * anchor point, a binary boundary box, height, width and four style flags. Init declares the
 * thirteen columns, and each property converts between its column and a C# type by name through
 * GetAttrib. The nested eTextStartPoint enum is stored as a SmallInt. Rows are either wrapped from
 * DataRows by CAttribTextSet or created in memory by the full constructor, which assigns a fresh
 * AttribTextID.
 */
using System;

using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribText : CDbTable
    {
        #region Fields

        /// <summary>
        /// Value for column:AttribTextID
        /// </summary>
        public System.Guid AttribTextID
        {
            get { return GetAttrib("AttribTextID").Guid; }
            set { GetAttrib("AttribTextID").Guid = value; }
        }

        /// <summary>
        /// Value for column:ObjectID
        /// </summary>
        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// Value for column:Text
        /// </summary>
        public String Text
        {
            get { return GetAttrib("Text").String; }
            set { GetAttrib("Text").String = value; }
        }

        /// <summary>
        /// Value for column:Angle
        /// </summary>
        public double Angle
        {
            get { return GetAttrib("Angle").Double; }
            set { GetAttrib("Angle").Double = value; }
        }

        /// <summary>
        /// Value for column:FontID
        /// </summary>
        public System.Guid FontID
        {
            get { return GetAttrib("FontID").Guid; }
            set { GetAttrib("FontID").Guid = value; }
        }

        /// <summary>
        /// Value for column:StartPoint
        /// </summary>
        public eTextStartPoint StartPoint
        {
            // The short cast keeps the enum's number: Center_middle is stored as 5, and a stored 5
            // reads back as Center_middle. A number that is not in the enum still casts without
            // error.
            get { return (eTextStartPoint)GetAttrib("StartPoint").Short; }
            set { GetAttrib("StartPoint").Short = (short)value; }
        }

        /// <summary>
        /// Value for column:BoundaryBox
        /// </summary>
        public byte[] BoundaryBox
        {
            // The bytes pass through unchanged; this class neither builds nor reads their layout.
            get { return GetAttrib("BoundaryBox").Binary; }
            set { GetAttrib("BoundaryBox").Binary = value; }
        }

        /// <summary>
        /// Value for column:Height
        /// </summary>
        public double Height
        {
            get { return GetAttrib("Height").Double; }
            set { GetAttrib("Height").Double = value; }
        }

        /// <summary>
        /// Value for column:Width
        /// </summary>
        public double Width
        {
            get { return GetAttrib("Width").Double; }
            set { GetAttrib("Width").Double = value; }
        }
        /// <summary>
        /// Value for the column:Bold
        /// </summary>
        public bool Bold
        {
            // Bold, Italic, Underline and StrikeOut are independent bits, so any combination of
            // the four can be stored.
            get { return GetAttrib("Bold").Bit; }
            set { GetAttrib("Bold").Bit = value; }
        }
        /// <summary>
        /// Value for the column:Italic
        /// </summary>
        public bool Italic
        {
            get { return GetAttrib("Italic").Bit; }
            set { GetAttrib("Italic").Bit = value; }
        }
        /// <summary>
        /// Value for the column:Underline
        /// </summary>
        public bool Underline
        {
            get { return GetAttrib("Underline").Bit; }
            set { GetAttrib("Underline").Bit = value; }
        }
        /// <summary>
        /// Value for the column:StrikeOut
        /// </summary>
        public bool StrikeOut
        {
            get { return GetAttrib("StrikeOut").Bit; }
            set { GetAttrib("StrikeOut").Bit = value; }
        }

        #endregion

        #region Constructors

        public CAttribText(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate) {}

		/// <summary>
		/// Sets only ObjectID; AttribTextID and the other columns are not assigned here.
		/// </summary>
		public CAttribText(CDatabase Database, System.Guid ObjectID)
			: base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// BoundaryPoints goes into the BoundaryBox column, and startpoint is stored as its short
        /// number. Arguments match by position, so height and width, both doubles, are swapped
        /// without error if passed in the wrong order.
        /// </summary>
        public CAttribText(CDatabase Database, System.Guid ObjectID, string text, eTextStartPoint startpoint, byte[] BoundaryPoints, double angle, double height, double width, bool bold, bool italic, bool underline, bool strikeout, System.Guid fontID) :
            base(Database)
        {
            GetAttrib("AttribTextID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Text").String = text;
            GetAttrib("Angle").Double = angle;
            GetAttrib("FontID").Guid = fontID;
            GetAttrib("StartPoint").Short = (short)startpoint;
            GetAttrib("BoundaryBox").Binary = BoundaryPoints;
            GetAttrib("Height").Double = height;
            GetAttrib("Width").Double = width;
            GetAttrib("Bold").Bit = bold;
            GetAttrib("Italic").Bit = italic;
            GetAttrib("Underline").Bit = underline;
            GetAttrib("StrikeOut").Bit = strikeout;
        }

        #endregion
        /// <summary>
        /// Method for initializing the table columns
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribText";
            // This table declares no Revision column, and the class has no Revision property.
            AddAttrib(new CDbAttrib("AttribTextID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Text", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Angle", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FontID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StartPoint", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            // VarBinary holds the byte array of BoundaryBox and pairs with the Binary accessor
            // used by the property.
            AddAttrib(new CDbAttrib("BoundaryBox", System.Data.SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Height", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Width", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Bit columns back the four bool style flags through the Bit accessor.
            AddAttrib(new CDbAttrib("Bold", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Italic", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Underline", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StrikeOut", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));        
        }

        /// <summary>
        /// These numbers are what gets stored, so they must stay fixed once rows exist. The
        /// declaration order differs from the numeric order, which runs from Left_Bottom at 1 to
        /// Left_middle at 9.
        /// </summary>
        public enum eTextStartPoint
        {
            Left_Bottom = 1,
            Left_middle = 9,
            Left_Top = 4,
            Center_Bottom = 6,
            Center_middle = 5,
            Center_Top = 8,
            Right_Bottom = 2,
            Right_middle = 7,
            Right_Top = 3,
        }
    }
}
