/*
 * Maps a row of viewPlanningUnitBedElement to an object with a key, an element reference, dates
 * and a binary matrix. It keeps a lazily built CMatrix in dbMatrix alongside the raw binary
 * attribute. Init hooks three events: after populate, the cache is rebuilt from the column, and
 * before insert or update, SaveMatrix copies the cache's bytes back into the attribute. The
 * property setter writes bytes into both the attribute and any existing cache, so the two stay in
 * step between saves. Update and Delete throw.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitBedElement : CDbTable
    {
        /// <summary>
        /// Creates a PlanningUnitBedElement object
        /// </summary>
        /// <param name="Database">The database</param>
        /// <param name="row">The data row the object is based on</param>
        /// <param name="bPopulate">Whether the object should be populated from the row</param>
        public CPlanningUnitBedElement(CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }

        /// <summary>
        /// Creates an empty PlanningUnitBedElement object
        /// </summary>
        /// <param name="Database">The database</param>
        public CPlanningUnitBedElement(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public Guid PlanningUnitBedElementID { get { return GetAttrib("PlanningUnitBedElementID").Guid; } set { GetAttrib("PlanningUnitBedElementID").Guid = value; } }
        public Guid ElementID { get { return GetAttrib("ElementID").Guid; } set { GetAttrib("ElementID").Guid = value; } }
        /// <summary>
        /// Matrix cache. It is null until first read, or when the column was null at the last
        /// populate. OnEndPopulate resets it, the getter fills it, and SaveMatrix reads it.
        /// </summary>
        private CMatrix dbMatrix;

        public CMatrix PlanningUnitBedElementMatrix
        {
            get
            {
                // Builds the cache from the stored bytes on first read. Later reads return the
                // same instance, so edits made to it in place are kept until a repopulate replaces
                // it.
                if (dbMatrix == null)
                {
                    dbMatrix = new CMatrix(GetAttrib("PlanningUnitBedElementMatrix").Binary);
                }
                return dbMatrix;
            }
            set
            {
                if (value == null)
                {
                    GetAttrib("PlanningUnitBedElementMatrix").Binary = null;
                    // Clearing the cache's bytes as well keeps SaveMatrix from writing the old
                    // matrix back before the next insert.
                    if (dbMatrix != null) dbMatrix.BinData = null;
                }
                else
                {
                    // Copies the bytes instead of keeping the passed matrix, so later edits to
                    // value do not reach this object. An existing cache gets the same bytes so
                    // that SaveMatrix does not overwrite the attribute with stale data.
                    GetAttrib("PlanningUnitBedElementMatrix").Binary = value.BinData;
                    if (dbMatrix != null) dbMatrix.BinData = value.BinData;
                }
            }
        }
        public Guid PlanningUnitBedID { get { return GetAttrib("PlanningUnitBedID").Guid; } set { GetAttrib("PlanningUnitBedID").Guid = value; } }
        public DateTime PlanningUnitBedElementDate { get { return GetAttrib("PlanningUnitBedElementDate").DateTime; } set { GetAttrib("PlanningUnitBedElementDate").DateTime = value; } }
        public DateTime EstimatedEndDate { get { return GetAttrib("EstimatedEndDate").DateTime; } set { GetAttrib("EstimatedEndDate").DateTime = value; } }
        public DateTime RealEndDate { get { return GetAttrib("RealEndDate").DateTime; } set { GetAttrib("RealEndDate").DateTime = value; } }
        public DateTime EstimatedStartDate { get { return GetAttrib("EstimatedStartDate").DateTime; } set { GetAttrib("EstimatedStartDate").DateTime = value; } }
        public DateTime RealStartDate { get { return GetAttrib("RealStartDate").DateTime; } set { GetAttrib("RealStartDate").DateTime = value; } }

        protected override void Init()
        {
            base.Init();
            this.TableName = "viewPlanningUnitBedElement";

            this.BeginInsert += new CDbConnection.DbOperation(OnBeginInsert);
            this.BeginUpdate += new CDbConnection.DbOperation(OnBeginUpdate);
            this.EndPopulate += new CDbConnection.DbOperation(OnEndPopulate);

            // Only PlanningUnitBedElementID is registered as PKEY.
            this.AddAttrib(new CDbAttrib("PlanningUnitBedElementID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("ElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedElementMatrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedElementMatrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedElementDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));

            this.AddAttrib(new CDbAttrib("EstimatedStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("RealStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("EstimatedEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("RealEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Runs before an insert so that edits made to the cached matrix reach the binary attribute
        /// first.
        /// </summary>
        private void OnBeginInsert()
        {
            SaveMatrix();
        }

        private void OnBeginUpdate()
        {
            SaveMatrix();
        }
        /// <summary>
        /// The cached matrix wins over the attribute. A matrix edited in place is written to the
        /// attribute, and a null cache leaves the column as it is.
        /// </summary>
        private void SaveMatrix()
        {
            if (dbMatrix == null) return;
            byte[] bin = dbMatrix.BinData;
            // Writes only when CMatrix.Equals reports a difference. A matrix that was read but not
            // changed leaves the attribute as loaded.
            if (!CMatrix.Equals(bin, GetAttrib("PlanningUnitBedElementMatrix").Binary))
            {
                GetAttrib("PlanningUnitBedElementMatrix").Binary = bin;
            }

        }

        private void OnEndPopulate()
        {
            byte[] bin = GetAttrib("PlanningUnitBedElementMatrix").Binary;
            // A null column leaves the cache null, so the next getter read builds a CMatrix from
            // the binary at that time. A non-null column replaces any earlier cache, which drops
            // unsaved in-place edits.
            dbMatrix = bin != null ? new CMatrix(bin) : null;
        }
    }
}
