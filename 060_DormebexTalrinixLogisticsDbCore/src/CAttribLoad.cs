/*
 * Maps one row of tabAttribLoad, a load value with its dates for an object, onto typed properties.
 * Two constructors create new records: one starts at load 0 dated today, and the other copies the
 * load and its date from another record onto a different object.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribLoad : CDbTable
    {
        #region Public Properties

        public Guid AttribLoadID
        {
            get { return GetAttrib("AttribLoadID").Guid; }
            set { GetAttrib("AttribLoadID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public double Load
        {
            get { return GetAttrib("Load").Double; }
            set { GetAttrib("Load").Double = value; }
        }
        public DateTime LoadDate
        {
            get { return GetAttrib("LoadDate").DateTime; }
            set { GetAttrib("LoadDate").DateTime = value; }
        }

        public DateTime RWIPDate
        {
            get { return GetAttrib("RWIPDate").DateTime; }
            set { GetAttrib("RWIPDate").DateTime = value; }
        }

        public byte ManualLoad
        {
            get { return GetAttrib("ManualLoad").Byte; }
            set { GetAttrib("ManualLoad").Byte = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        #endregion
        #region Con/Destructors

        public CAttribLoad(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate)
        { }

        public CAttribLoad(CDatabase Database, Guid objectID) :
            base(Database)
        {
            // New records get a fresh key, zero load, and today's date at midnight, since
            // DateTime.Today has no time part.
            AttribLoadID = Guid.NewGuid();
            ObjectID = objectID;
            Load = 0;
            LoadDate = DateTime.Today;
        }

        /// <summary>
        /// The database comes from the source record. Only Load and LoadDate are copied, so
        /// RWIPDate, ManualLoad and Revision keep their defaults.
        /// </summary>
        public CAttribLoad(Guid ObjectID, CAttribLoad attrLoad) : base(attrLoad.Database) 
        {
            AttribLoadID = Guid.NewGuid();
            this.ObjectID = ObjectID;
            Load = attrLoad.Load;
            LoadDate = attrLoad.LoadDate;
        }
        #endregion
        #region DB functions
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribLoad";

            // AttribLoadID is the PKEY, and ObjectID is the FKEY that ties the load to its object.
            AddAttrib(new CDbAttrib("AttribLoadID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("Load", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LoadDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RWIPDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ManualLoad", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #endregion
    }
}
