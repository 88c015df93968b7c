/*
 * Maps one row of tabAttribEllipse, which holds the two radii, a rotation angle and the start and
 * end angles of an elliptic shape tied to an object ID. It also adds a set type that runs a query
 * on that table and wraps each row in a record when it is indexed. Init declares the columns by
 * name and SQL type, and each property reads or writes the attribute with the same name. The three
 * constructors differ in which keys they fill: none, only ObjectID, or a fresh ID plus every
 * geometry value.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribEllipse : CDbTable
    {
        #region Attribut Getter und Setter

        public Guid AttribEllipseID
        {
            get { return GetAttrib("AttribEllipseID").Guid; }
            set { GetAttrib("AttribEllipseID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// Every geometry property passes its double straight through; there is no check on range
        /// or sign.
        /// </summary>
        public double RadiusX
        {
            get { return GetAttrib("RadiusX").Double; }

            set { GetAttrib("RadiusX").Double = value; }
        }

        public double RadiusY
        {
            get { return GetAttrib("RadiusY").Double; }

            set { GetAttrib("RadiusY").Double = value; }
        }
        public double Angle
        {
            get { return GetAttrib("Angle").Double; }

            set { GetAttrib("Angle").Double = value; }
        }
        public double StartAngle
        {
            get { return GetAttrib("StartAngle").Double; }

            set { GetAttrib("StartAngle").Double = value; }
        }
        public double EndAngle
        {
            get { return GetAttrib("EndAngle").Double; }

            set { GetAttrib("EndAngle").Double = value; }
        }
        
        #endregion Attribut Getter und Setter

        /// <summary>
        /// Wraps a row loaded by the set; bPopulate is handed to the base unchanged.
        /// </summary>
        public CAttribEllipse(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Sets only ObjectID; unlike the full constructor it generates no AttribEllipseID, which
        /// stays unassigned until set through its property.
        /// </summary>
        public CAttribEllipse(CDatabase Database, Guid ObjectID)
            : base(Database)
		{
            GetAttrib("ObjectID").Guid = ObjectID;
		}

        /// <summary>
        /// Generates a fresh AttribEllipseID on every call and copies the five geometry values as
        /// given, with no check that radii are positive or that the start angle precedes the end
        /// angle.
        /// </summary>
        public CAttribEllipse(CDatabase Database, Guid ObjectID, double radiusX, double radiusY, double angle, double startangle, double endangle)
            : base(Database)
		{
            GetAttrib("AttribEllipseID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;

            GetAttrib("RadiusX").Double = radiusX;
            GetAttrib("RadiusY").Double = radiusY;
            GetAttrib("Angle").Double = angle;
            GetAttrib("StartAngle").Double = startangle;
            GetAttrib("EndAngle").Double = endangle;
		}

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribEllipse";
            // The names declared here must match the strings used by GetAttrib in the properties
            // above, because the accessors look attributes up by name.
            AddAttrib(new CDbAttrib("AttribEllipseID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));

            AddAttrib(new CDbAttrib("RadiusX", SqlDbType.Float, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("RadiusY", SqlDbType.Float, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Angle", SqlDbType.Float, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("StartAngle", SqlDbType.Float, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("EndAngle", SqlDbType.Float, CDbAttrib.ATTRIB));
            }
	}

    public class CAttribEllipseSet : CDbSet
    {
        /// <summary>
        /// Each read calls GetObject, which makes a new record from the row, so two reads of one
        /// index give separate instances.
        /// </summary>
        public CAttribEllipse this[int nIndex]
        {
            get { return (CAttribEllipse)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribEllipse Res = new CAttribEllipse(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Res;
        }

        internal CAttribEllipseSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribEllipseSet(CDatabase Database)
            : base(Database)
        {
            // Selects every row of the table; TableName must already hold the value from Init when
            // this body runs.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribEllipseSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // The table name is joined in before formatting, so only nCount fills {0}: nCount 3
            // gives SELECT TOP 3 * FROM tabAttribEllipse.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribEllipseSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // Uses the given command unchanged in place of building CommandText.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribEllipse";
        }
    }
}
