/*
 * Maps one row of tabAttribBed to typed properties. Init registers eight columns with their SQL
 * types, and each property getter and setter reads or writes the matching column through GetAttrib
 * by name. One constructor wraps an existing DataRow. The other builds a new record with a fresh
 * AttribBedID and the given object, numbering and position values, and leaves Revision unassigned.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribBed : CDbTable
    {
        /// <summary>
        /// The property is spelled AttriBedID but reads and writes the column AttribBedID. The
        /// string, not the property name, must match the name registered in Init.
        /// </summary>
        public System.Guid AttriBedID { get { return GetAttrib("AttribBedID").Guid; } set { GetAttrib("AttribBedID").Guid = value; } }
        public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public int Nr { get { return GetAttrib("Nr").Int; } set { GetAttrib("Nr").Int = value; } }
        public int BedInHall { get { return GetAttrib("BedInHall").Int; } set { GetAttrib("BedInHall").Int = value; } }
        public double NullPoint { get { return GetAttrib("NullPoint").Double; } set { GetAttrib("NullPoint").Double = value; } }
        public double PositionX { get { return GetAttrib("PositionX").Double; } set { GetAttrib("PositionX").Double = value; } }
        public double PositionY { get { return GetAttrib("PositionY").Double; } set { GetAttrib("PositionY").Double = value; } }
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
        public CAttribBed(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// A new GUID is generated on each call, so two beds built from the same arguments still
        /// get distinct AttribBedID values. Revision is not set here.
        /// </summary>
        public CAttribBed(CDatabase Database, System.Guid ObjectID, int nr, int bedInHall, double nullPoint, double positionX, double positionY)
            : base(Database)
        {
            GetAttrib("AttribBedID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Nr").Int = nr;
            GetAttrib("BedInHall").Int = bedInHall;
            GetAttrib("NullPoint").Double = nullPoint;
            GetAttrib("PositionX").Double = positionX;
            GetAttrib("PositionY").Double = positionY;
        }
        protected override void Init()
        {
            base.Init();
            // The column names passed to AddAttrib below are the keys that the properties and
            // constructors use with GetAttrib. Renaming one means changing every matching string.
            TableName = "tabAttribBed";
            AddAttrib(new CDbAttrib("AttribBedID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Nr", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BedInHall", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NullPoint", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionX", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionY", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        
    }
}
