/*
 * Exposes one row of the viewPlanningUnitBedElementElement view as a read-only object. Init
 * registers each column as a typed attribute, and every property reads or writes its attribute
 * through GetAttrib by column name, so each property's string must match its registered name
 * exactly. Update and Delete both throw, so values given to the setters cannot be written back
 * through this class. The bed element's matrix appears twice: as raw bytes in Matrix, and as a
 * CMatrix built lazily from those bytes and then cached in dbMatrix.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CPlanningUnitBedElementElement.
    /// </summary>
    /// 
    public class CPlanningUnitBedElementElement : CDbTable
    {
        /// <summary>
        /// Cache behind PlanningUnitBedElementMatrix. It stays null until that getter first runs
        /// and is then reused for the lifetime of this object.
        /// </summary>
        private CMatrix dbMatrix = null;

        /// <summary>
        /// Row-based constructor used by CPlanningUnitBedElementElementSet.GetObject, which always
        /// passes true for bPopulate.
        /// </summary>
        public CPlanningUnitBedElementElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }
        public CPlanningUnitBedElementElement(CDatabase Database, Guid ObjectID) : base(Database)
        {
        }
        
        /// <summary>
        /// Throws NotSupportedException on every call, because this view-backed object has no write
        /// path.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Also throws on every call, so rows cannot be removed through this class.
        /// </summary>
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }
        
        /// <summary>
        /// Guid of the owning planning unit bed. Init registers it as a plain attribute, not as a
        /// key.
        /// </summary>
        public Guid PlanningUnitBedID
        {
            get
            {
                return GetAttrib("PlanningUnitBedID").Guid;
            }
            set
            {
                GetAttrib("PlanningUnitBedID").Guid = value;
            }
        }
        
        /// <summary>
        /// The only attribute Init registers as PKEY, so this Guid identifies the row.
        /// </summary>
        public Guid PlanningUnitBedElementID
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementID").Guid;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementID").Guid = value;
            }
        }
        
        /// <summary>
        /// Guid of the element placed on the bed, and the same column that the set's ElementIDs
        /// list collects.
        /// </summary>
        public Guid ElementID
        {
            get
            {
                return GetAttrib("ElementID").Guid;
            }
            set
            {
                GetAttrib("ElementID").Guid = value;
            }
        }
        
        /// <summary>
        /// Raw bytes of the PlanningUnitBedElementMatrix column. Writing here leaves an already
        /// cached dbMatrix untouched, so PlanningUnitBedElementMatrix keeps returning the older
        /// content after a direct byte write.
        /// </summary>
        public byte[] Matrix
        {            
            get
            {
                return GetAttrib("PlanningUnitBedElementMatrix").Binary;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementMatrix").Binary = value;
            }
        }
        
        /// <summary>
        /// The getter builds the CMatrix from the raw bytes only once. The setter copies the given
        /// matrix's BinData into the column, and into the cache when one exists, instead of keeping
        /// the passed object.
        /// </summary>
        public CMatrix PlanningUnitBedElementMatrix
        {
            get
            {
                // Lazy creation: the first read wraps whatever Matrix returns at that moment, and
                // later reads return the same instance.
                if (dbMatrix == null)
                {
                    dbMatrix = new CMatrix(this.Matrix);
                }
                return dbMatrix;
            }
            set
            {
                // Null clears the column and empties the BinData of any cached matrix. The cached
                // instance survives with no data instead of being dropped.
                if (value == null)
                {
                    this.Matrix = null;
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = null;
                    }
                }
                else
                {
                    // Only BinData is taken over. For example, after assigning matrix M, the
                    // getter still returns the earlier cached instance, now holding M's bytes, not
                    // M itself.
                    this.Matrix = value.BinData;
                    // When nothing is cached yet, no more is needed here: the next getter call
                    // builds a CMatrix from the bytes just stored.
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = value.BinData;
                    }
                }
            }        
        }
                
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementBedIndex index.
        /// </summary>
        /// <value>The PlanningBedElement bed index.</value>
        public int PlanningUnitBedElementBedIndex
        {
            get
            {
                // Read through the Int accessor of an attribute registered as SqlDbType.Int in
                // Init.
                return GetAttrib("PlanningUnitBedElementBedIndex").Int;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementBedIndex").Int = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementParallelIndex index.
        /// </summary>
        /// <value>The PlanningBedElement parallel index.</value>
        public int PlanningUnitBedElementParallelIndex
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementParallelIndex").Int;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementParallelIndex").Int = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementPieceIndex index.
        /// </summary>
        /// <value>The PlanningBedElement piece index.</value>
        public int PlanningUnitBedElementPieceIndex
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementPieceIndex").Int;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementPieceIndex").Int = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementEdgeAlignement.
        /// </summary>
        /// <value>The PlanningBedElement edge alignement.</value>
        public int PlanningUnitBedElementEdgeAlignement
        {
            get
            {
                // No range is checked: any int given to the setter is stored as the alignment
                // value.
                return GetAttrib("PlanningUnitBedElementEdgeAlignement").Int;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementEdgeAlignement").Int = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementLeftDistance.
        /// </summary>
        /// <value>The distace to the left element.</value>
        public double PlanningUnitBedElementLeftDistance
        {
            get
            {
                // The distances are registered as SqlDbType.Float, the 8-byte SQL Server float,
                // which fits the double handled by the Double accessor.
                return GetAttrib("PlanningUnitBedElementLeftDistance").Double;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementLeftDistance").Double = value;
            }
        }

        /// <summary>
        /// Gets or sets the PlanningUnitBedElementRightDistance.
        /// </summary>
        /// <value>The distace to the right element.</value>
        public double PlanningUnitBedElementRightDistance
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementRightDistance").Double;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementRightDistance").Double = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementUpDistance.
        /// </summary>
        /// <value>The distace to the up element.</value>
        public double PlanningUnitBedElementUpDistance
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementUpDistance").Double;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementUpDistance").Double = value;
            }
        }        
        
        /// <summary>
        /// Gets or sets the PlanningUnitBedElementDownDistance.
        /// </summary>
        /// <value>The distace to the down element.</value>
        public double PlanningUnitBedElementDownDistance
        {
            get
            {
                return GetAttrib("PlanningUnitBedElementDownDistance").Double;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementDownDistance").Double = value;
            }
        }
        
        /// <summary>
        /// Picture bytes of the element, stored and returned as they are. The
        /// ElementPictureCompress byte is a separate column, and nothing here compresses or expands
        /// the data.
        /// </summary>
        public byte[] ElementPictureData
        {            
            get
            {
                return GetAttrib("ElementPictureData").Binary;
            }
            set
            {
                GetAttrib("ElementPictureData").Binary = value;
            }
        }
        
        public byte ElementPictureCompress
        {            
            // Registered as TinyInt, which matches this property's byte range of 0 to 255.
            get
            {
                return GetAttrib("ElementPictureCompress").Byte;
            }
            set
            {
                GetAttrib("ElementPictureCompress").Byte = value;
            }
        }

        /// <summary>
        /// Gets or sets the ElementWeight.
        /// </summary>
        /// <value>The ElementWeight.</value>
        public double ElementWeight
        {
            get
            {
                // Weight and area are both Float columns read as double; nothing here derives one
                // from the other.
                return GetAttrib("ElementWeight").Double;
            }
            set
            {
                GetAttrib("ElementWeight").Double = value;
            }
        }

        /// <summary>
        /// Gets or sets the ElementArea.
        /// </summary>
        /// <value>The ElementArea.</value>
        public double ElementArea
        {
            get
            {
                return GetAttrib("ElementArea").Double;
            }
            set
            {
                GetAttrib("ElementArea").Double = value;
            }
        }

        public string ElementName
        {
            get
            {
                // ElementName is registered as NVarChar and read through the String accessor.
                return GetAttrib("ElementName").String;
            }
            set
            {
                GetAttrib("ElementName").String = value;
            }
        }
        
        public DateTime PlanningUnitBedElementDate
        {
            get
            {
                // All date properties use the DateTime accessor on attributes registered as
                // SqlDbType.DateTime.
                return GetAttrib("PlanningUnitBedElementDate").DateTime;
            }
            set
            {
                GetAttrib("PlanningUnitBedElementDate").DateTime = value;
            }
        }

        public DateTime EstimatedEndDate
        {
            // Estimated and real start and end dates are four independent columns. Nothing here
            // compares them, so an end before its start is accepted.
            get
            {
                return GetAttrib("EstimatedEndDate").DateTime;
            }
            set
            {
                GetAttrib("EstimatedEndDate").DateTime = value;
            }
        }

        public DateTime RealEndDate
        {
            get
            {
                return GetAttrib("RealEndDate").DateTime;
            }
            set
            {
                GetAttrib("RealEndDate").DateTime = value;
            }
        }

        public DateTime EstimatedStartDate
        {
            get
            {
                return GetAttrib("EstimatedStartDate").DateTime;
            }
            set
            {
                GetAttrib("EstimatedStartDate").DateTime = value;
            }
        }

        public DateTime RealStartDate
        {
            get
            {
                return GetAttrib("RealStartDate").DateTime;
            }
            set
            {
                GetAttrib("RealStartDate").DateTime = value;
            }
        }

        public bool SteelProduced
        {
            get
            {
                // A Bit column, exposed as bool through the Bit accessor.
                return GetAttrib("SteelProduced").Bit;
            }
            set
            {
                GetAttrib("SteelProduced").Bit = value;
            }
        }
                
        public bool IsValid
        {
            get
            {
                // IsValid is a stored column value; it is not computed from the other fields of
                // the object.
                return GetAttrib("IsValid").Bit;
            }
            set
            {
                GetAttrib("IsValid").Bit = value;
            }
        }

        protected override void Init()
        {
            // base.Init runs first, then the view name and this class's attributes are added on
            // top of what the base registers.
            base.Init();

            // The set class uses the same view name, so rows it loads fit the attributes
            // registered here.
            TableName = "viewPlanningUnitBedElementElement";
            AddAttrib(new CDbAttrib("PlanningUnitBedID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // The only PKEY attribute; every other attribute is registered with CDbAttrib.ATTRIB.
            AddAttrib(new CDbAttrib("PlanningUnitBedElementID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // This column name differs from the Matrix property name; both Matrix and
            // PlanningUnitBedElementMatrix resolve to this attribute.
            AddAttrib(new CDbAttrib("PlanningUnitBedElementMatrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementBedIndex", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementParallelIndex", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementPieceIndex", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementEdgeAlignement", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementLeftDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementRightDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementUpDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningUnitBedElementDownDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("PlanningUnitBedElementDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            
            // Binary and TinyInt here correspond to the Binary and Byte accessors used by
            // ElementPictureData and ElementPictureCompress.
            AddAttrib(new CDbAttrib("ElementPictureData", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ElementPictureCompress", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ElementWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ElementName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ElementArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            
            AddAttrib(new CDbAttrib("EstimatedEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RealEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EstimatedStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RealStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SteelProduced", SqlDbType.Bit, CDbAttrib.ATTRIB, false));            
        }
    }
}
