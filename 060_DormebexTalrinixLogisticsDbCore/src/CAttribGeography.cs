/*
 * Maps one row of tabAttribGeography, a latitude and longitude pair attached to an object by
 * ObjectID, and each property reads its column through GetAttrib after Init registers it. Unlike
 * the other row classes here, it has no parameterless constructor, so every instance is built with
 * a CDatabase.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class CAttribGeography : CDbTable
    {
        public Guid AttribGeographyID
        {
            get { return this.GetAttrib("AttribGeographyID").Guid; }
            set { this.GetAttrib("AttribGeographyID").Guid = value; }     
        }

        public Guid ObjectID
        {
            get { return this.GetAttrib("ObjectID").Guid; }
            set { this.GetAttrib("ObjectID").Guid = value; }
        }

        public Double Longitude
        {
            get { return this.GetAttrib("Longitude").Double; }
            set { this.GetAttrib("Longitude").Double = value; }
        }

        public Double Latitude
        {
            get { return this.GetAttrib("Latitude").Double; }
            set { this.GetAttrib("Latitude").Double = value; }
        }        

        public Int32 Revision
        {
            get { return this.GetAttrib("Revision").Int; }
            set { this.GetAttrib("Revision").Int = value; }
        }

        public CAttribGeography(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate) { }

        /// <summary>
        /// Sets only the ID column; the other attributes keep what base(Database) and Init leave.
        /// </summary>
        public CAttribGeography(CDatabase Database, Guid AttribGeographyID)
            : base(Database)
        {
            GetAttrib("AttribGeographyID").Guid = AttribGeographyID;
        }

        /// <summary>
        /// The parameters run latitude then longitude, the reverse of the property declarations, so
        /// positional callers must pass latitude first. A new ID is generated, and Revision is not
        /// set.
        /// </summary>
        public CAttribGeography(CDatabase Database, Guid ObjectID, Double latitude, Double longitude)
            : base(Database)
        {
            GetAttrib("AttribGeographyID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Latitude").Double = latitude;
            GetAttrib("Longitude").Double = longitude;
        }
        
        /// <summary>
        /// Initialisiert die Attribute des DbObjektes
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribGeography";
            
            // public fields:

            AddAttrib(new CDbAttrib("AttribGeographyID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Both coordinates are SQL float columns, read and written through the Double
            // accessor.
            AddAttrib(new CDbAttrib("Latitude", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Longitude", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
