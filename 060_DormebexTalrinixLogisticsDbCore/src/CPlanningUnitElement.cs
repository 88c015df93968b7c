/*
 * Represents one element placed on a planning unit, read from viewPlanningUnitElement, and
 * resolves its related planning unit, element and matrix element on demand. The Matrix property
 * caches a CMatrix built from the binary Matrix column and keeps the cache and the column in step
 * when assigned. PlanningUnit and Element load a new, populated object on every get, while their
 * setters store only the related ID. AttribMatrixElement fetches a record through the database and
 * sets this row's matrix, layer number and date on it.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitElement : CDbTable
    {
        /// <summary>
        /// Cache behind Matrix; null until the first get, and afterwards updated in place by the
        /// setter rather than replaced.
        /// </summary>
        private CMatrix dbMatrix = null;

        public Guid PlanningUnitElementID
        {
            get
            {
                return this.GetAttrib("PlanningUnitElementID").Guid;
            }
            set
            {
                this.GetAttrib("PlanningUnitElementID").Guid = value;
            }
        }

        public Guid PlanningUnitID
        {
            get
            {
                return this.GetAttrib("PlanningUnitID").Guid;
            }
            set
            {
                this.GetAttrib("PlanningUnitID").Guid = value;
            }
        }

        public Guid ElementID
        {
            get
            {
                return this.GetAttrib("ElementID").Guid;
            }
            set
            {
                this.GetAttrib("ElementID").Guid = value;
            }
        }

        public CMatrix Matrix
        {
            get
            {
                // Built once, on first get, from the column bytes; later gets return the same
                // instance.
                if (this.dbMatrix == null)
                {
                    this.dbMatrix = new CMatrix(this.GetAttrib("Matrix").Binary);
                }

                return this.dbMatrix;
            }
            set
            {
                // Null clears the column and, if a cache exists, its BinData, so the cached object
                // remains but holds no data.
                if (value == null)
                {
                    this.GetAttrib("Matrix").Binary = null;

                    if (this.dbMatrix != null)
                    {
                        this.dbMatrix.BinData = null;
                    }
                }
                else
                {
                    // The column and any existing cache both receive value.BinData. The passed
                    // CMatrix is not stored, so later gets return the cached instance, or one
                    // newly built from the column if none existed.
                    this.GetAttrib("Matrix").Binary = value.BinData;

                    if (this.dbMatrix != null)
                    {
                        this.dbMatrix.BinData = value.BinData;
                    }
                }
            }
        }

        public DateTime Date
        {
            get
            {
                return this.GetAttrib("Date").DateTime;
            }
            set
            {
                this.GetAttrib("Date").DateTime = value;
            }
        }

        public Int16 LayerNr
        {
            get
            {
                return this.GetAttrib("LayerNr").Short;
            }
            set
            {
                this.GetAttrib("LayerNr").Short = value;
            }
        }

        public bool IsObjectValid
        {
            get
            {
                return this.GetAttrib("IsObjectValid").Bit;
            }
            set
            {
                this.GetAttrib("IsObjectValid").Bit = value;
            }
        }

        public CPlanningUnit PlanningUnit
        {
            get
            {
                // Guid.Empty means no planning unit is linked, so null is returned without
                // creating an object.
                if (this.PlanningUnitID == System.Guid.Empty) return null;

                // Every get creates a new CPlanningUnit and calls Populate on it, so repeated gets
                // give separate objects.
                CPlanningUnit pu = new CPlanningUnit(Database, this.PlanningUnitID);

                pu.Populate();

                return pu;
            }
            set
            {
                if (value == null)
                {
                    // Null unlinks by storing Guid.Empty, which the getter treats as no unit.
                    this.PlanningUnitID = System.Guid.Empty;
                }
                else
                {
                    this.PlanningUnitID = value.PlanningUnitID;
                }
            }
        }

        public CElement Element
        {
            get
            {
                if (this.ElementID == System.Guid.Empty) return null;

                CElement element = new CElement(Database, this.ElementID);

                element.Populate();

                return element;
            }
            set
            {
                if (value == null)
                {
                    this.ElementID = System.Guid.Empty;
                }
                else
                {
                    // Only the element's ObjectID is stored; the element object itself is not
                    // kept.
                    this.ElementID = value.ObjectID;
                }
            }
        }
        public CPlanningUnitElement(CDatabase Database, System.Data.DataRow row, bool bPopulate) :
            base(Database, row, bPopulate)
        {
        }

        public CPlanningUnitElement(CDatabase Database, Guid PlanningUnitElementID) : base(Database)
        {
            GetAttrib("PlanningUnitElementID").Guid = PlanningUnitElementID;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }


        protected override void Init()
        {
            base.Init();
            this.TableName = "viewPlanningUnitElement";

            // PlanningUnitElementID is the key; PlanningUnitID and ElementID are foreign keys,
            // read back by the PlanningUnit and Element getters.
            this.AddAttrib(new CDbAttrib("PlanningUnitElementID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            this.AddAttrib(new CDbAttrib("ElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            this.AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("LayerNr", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        }

        public CAttribMatrixElement AttribMatrixElement
        {
            get
            {
                // If GetAttribMatrixElement returns null, so does this getter. Otherwise the
                // record's Matrix, LayerNr and Date are overwritten with this row's values, and
                // reading Matrix triggers its one-time load.
                CAttribMatrixElement element = Database.GetAttribMatrixElement(this.PlanningUnitElementID);

                if (element != null)
                {
                    element.Matrix = this.Matrix;
                    element.LayerNr = this.LayerNr;
                    element.Date = this.Date;

                    return element;
                }

                return null;
            }
        }
    }
}
