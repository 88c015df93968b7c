/*
 * Maps a row of tabAttribElementGeometry holding three coordinate triples for an object: World,
 * Production and Delivery, each with an X, Y and Z stored as SQL float and exposed as double. Init
 * registers the columns, with ObjectID marked PKEY and AttribElementGeometryID marked FKEY, and
 * the properties read and write them by name through GetAttrib. The constructors either wrap a
 * loaded row, start a record for an object, or start one with its World triple filled.
 */
using System.Data;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementGeometry : CDbTable
    {
        public System.Guid AttribElementGeometryID
        {
            get { return GetAttrib("AttribElementGeometryID").Guid; }
            set { GetAttrib("AttribElementGeometryID").Guid = value; }
        }
        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public double World_X
        {
            get { return GetAttrib("World_X").Double; }
            set { GetAttrib("World_X").Double = value; }
        }
        public double World_Y
        {
            get { return GetAttrib("World_Y").Double; }
            set { GetAttrib("World_Y").Double = value; }
        }
        public double World_Z
        {
            get { return GetAttrib("World_Z").Double; }
            set { GetAttrib("World_Z").Double = value; }
        }
        /// <summary>
        /// No constructor sets the Production and Delivery triples; callers assign them through
        /// these properties.
        /// </summary>
        public double Production_X
        {
            get { return GetAttrib("Production_X").Double; }
            set { GetAttrib("Production_X").Double = value; }
        }
        public double Production_Y
        {
            get { return GetAttrib("Production_Y").Double; }
            set { GetAttrib("Production_Y").Double = value; }
        }
        public double Production_Z
        {
            get { return GetAttrib("Production_Z").Double; }
            set { GetAttrib("Production_Z").Double = value; }
        }
        public double Delivery_X
        {
            get { return GetAttrib("Delivery_X").Double; }
            set { GetAttrib("Delivery_X").Double = value; }
        }
        public double Delivery_Y
        {
            get { return GetAttrib("Delivery_Y").Double; }
            set { GetAttrib("Delivery_Y").Double = value; }
        }
        public double Delivery_Z
        {
            get { return GetAttrib("Delivery_Z").Double; }
            set { GetAttrib("Delivery_Z").Double = value; }
        }
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        public CAttribElementGeometry(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Sets only ObjectID. Unlike the next constructor, it generates no
        /// AttribElementGeometryID, so that column stays unassigned until set.
        /// </summary>
        public CAttribElementGeometry(CDatabase Database, System.Guid ObjectID)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }
        /// <summary>
        /// Generates a new AttribElementGeometryID and fills the World triple. For example, the
        /// arguments (obj, 1.5, 0, -2) store World_X 1.5, World_Y 0 and World_Z -2, while the
        /// Production, Delivery and Revision columns stay unassigned.
        /// </summary>
        public CAttribElementGeometry(CDatabase Database, System.Guid ObjectID, double wx, double wy, double wz)
            : base(Database)
        {
            GetAttrib("AttribElementGeometryID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("World_X").Double = wx;
            GetAttrib("World_Y").Double = wy;
            GetAttrib("World_Z").Double = wz;
        }
        /// <summary>
        /// The column names here must match the strings the properties pass to GetAttrib. All nine
        /// coordinate columns and Revision are registered with the same false fourth argument.
        /// </summary>
        protected override void Init()
        {
			base.Init();

			// Name of table attribute in database
            TableName = "tabAttribElementGeometry";
			
			// Instantiate Table attributes
            AddAttrib(new CDbAttrib("AttribElementGeometryID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("World_X", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("World_Y", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("World_Z", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Production_X", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Production_Y", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Production_Z", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Delivery_X", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Delivery_Y", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Delivery_Z", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
