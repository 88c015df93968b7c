/*
 * Maps one row of tabAttribElementPrecast to typed properties and adds a set type that queries
 * that table and wraps each returned row on demand. Init declares every column by name and SQL
 * type, and each property reads or writes the attribute with the same name through GetAttrib.
 * Several setters turn values they don't accept into database null, and their getters give a fixed
 * fallback for null. The six plane vectors are decoded from binary on first read and cached, and
 * each setter drops its cache. Records come either from a DataRow loaded by the set or from one of
 * three constructors used in code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Converters;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementPrecast : CDbTable
    {
        #region Attribut Getter und Setter
        public Guid AttribElementPrecastID
        {
            get { return GetAttrib("AttribElementPrecastID").Guid; }
            set { GetAttrib("AttribElementPrecastID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public string PartName
        {
            get { return GetAttrib("PartName").String; }
            set { GetAttrib("PartName").String = value; }
        }

        public string ElementCatType
        {
            get { return GetAttrib("ElementCatType").String; }
            set { GetAttrib("ElementCatType").String = value; }
        }

        public int PositionNumber
        {
            get { return GetAttrib("PositionNumber").Int; }
            set { GetAttrib("PositionNumber").Int = value; }
        }

        public string MarkNrText
        {
            get { return GetAttrib("MarkNrText").String; }
            set { GetAttrib("MarkNrText").String = value; }
        }

        public short ProductionType
        {
            get { return GetAttrib("ProductionType").Short; }
            set { GetAttrib("ProductionType").Short = value; }
        }

        /// <summary>
        /// Maps the nullable small integer column to the rotation enum, and a stored null reads
        /// back as Undefined.
        /// </summary>
        public ePrecastRotation CasterRotate
        {
            get
            {
                if (!GetAttrib("CasterRotate").IsNull)
                    return (ePrecastRotation) GetAttrib("CasterRotate").Short;
                else
                    return ePrecastRotation.Undefined;
            }
            set
            {
                // Only the four concrete rotations are stored; Undefined, or any cast number
                // outside the listed members, clears the column to null, which then reads back as
                // Undefined.
                switch (value)
                {
                    case ePrecastRotation.NoRotation:
                    case ePrecastRotation.Anticlockwise_Deg90:
                    case ePrecastRotation.Clockwise_Deg180:
                    case ePrecastRotation.Clockwise_Deg90:
                        GetAttrib("CasterRotate").Short = (short)value;
                        break;
                    case ePrecastRotation.Undefined:
                    default:
                        GetAttrib("CasterRotate").Value = null;
                        break;
                }
            }
        }

        public string SurfaceBottom
        {
            get { return GetAttrib("SurfaceBottom").String; }
            set { GetAttrib("SurfaceBottom").String = value; }
        }

        public string SurfaceTop
        {
            get { return GetAttrib("SurfaceTop").String; }
            set { GetAttrib("SurfaceTop").String = value; }
        }

        /// <summary>
        /// Backed by the PlasterExpositionBottom column, not by a column named after the property;
        /// the Init entry for that name must stay in step with this accessor.
        /// </summary>
        public string VisibleExpositionClass
        {
            get { return GetAttrib("PlasterExpositionBottom").String; }
            set
            
            {
                // An empty string is stored as null, not as an empty value, so callers can't tell
                // an empty class from a missing one in the column.
                if (String.IsNullOrEmpty(value))
                    GetAttrib("PlasterExpositionBottom").Value = null;
                else
                    GetAttrib("PlasterExpositionBottom").String = value;
            }
        }
        /// <summary>
        /// Backed by the PlasterExpositionTop column; like the visible class, an empty or null
        /// string clears the column.
        /// </summary>
        public string InvisibleExpositionClass
        {
            get { return GetAttrib("PlasterExpositionTop").String; }
            set
            
            {
                if (String.IsNullOrEmpty(value))
                    GetAttrib("PlasterExpositionTop").Value = null;
                else
                    GetAttrib("PlasterExpositionTop").String = value;
            }
        }

        public short ElementType
        {
            get { return GetAttrib("ElementType").Short; }
            set { GetAttrib("ElementType").Short = value; }
        }

        public short VisibleLeafIndex
        {
            get { return GetAttrib("VisibleLeafIndex").Short; }
            set { GetAttrib("VisibleLeafIndex").Short = value; }
        }

        public short OuterLeafIndex
        {
            get { return GetAttrib("OuterLeafIndex").Short; }
            set { GetAttrib("OuterLeafIndex").Short = value; }
        }

        public string Material
        {
            get { return GetAttrib("Material").String; }
            set { GetAttrib("Material").String = value; }
        }

        /// <summary>
        /// Same rule as the two plaster exposition classes: null or empty input writes database
        /// null, anything else is stored as given.
        /// </summary>
        public string ExpositionClass
        {
            get { return GetAttrib("ExpositionClass").String; }
            set { if (String.IsNullOrEmpty(value)) GetAttrib("ExpositionClass").Value = null;
                       else GetAttrib("ExpositionClass").String = value;
                 }
        }

        public double SlabThickness
        {
            get { return GetAttrib("SlabThickness").Double; }
            set { GetAttrib("SlabThickness").Double = value; }
        }

        public Guid CADFactoryID
        {
            get { return GetAttrib("CADFactoryID").Guid; }
            set { GetAttrib("CADFactoryID").Guid = value; }
        }

        public int FactorIndex
        {
            get { return GetAttrib("FactorIndex").Int; }
            set { GetAttrib("FactorIndex").Int = value; }
        }

        public short IncludeInDesign
        {
            get { return GetAttrib("IncludeInDesign").Short; }
            set { GetAttrib("IncludeInDesign").Short = value; }
        }

        public short RotateLatticeGirders
        {
            get { return GetAttrib("RotateLatticeGirders").Short; }
            set { GetAttrib("RotateLatticeGirders").Short = value; }
        }
    
        /// <summary>
        /// A null column reads back as 100, a number outside the accepted values, so the getter can
        /// report an unset side.
        /// </summary>
        public short ProductionSide
        {
            get
            {
                if (!GetAttrib("ProductionSide").IsNull)
                    return GetAttrib("ProductionSide").Short;
                else
                    return (short)100;
            }
            set
            {
                // Only 0 and 1 are kept; any other number, including the 100 the getter gives for
                // null, clears the column. Setting 2 stores null, and the next read gives 100.
                switch (value)
                {
                    case 0:
                    case 1:
                        GetAttrib("ProductionSide").Short = value;
                        break;
                    default:
                        GetAttrib("ProductionSide").Value = null;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Cache for the decoded view plane point; null means not yet decoded or reset by the
        /// setter.
        /// </summary>
        List<double> viewPlanePoint = null;
        public List<double> ViewPlanePoint
        {
            // Decodes the binary column into three doubles on first read and keeps the list; later
            // reads return the same list without decoding again.
            get
            {
                if (viewPlanePoint == null)
                {
                    viewPlanePoint = Converter_DoubleList.BinaryConvertTo(GetAttrib("ViewPlanePoint").Binary, 3);
                    // Any decoded length other than 3 is treated as invalid and the list is
                    // emptied, so callers see either three values or none.
                    if (viewPlanePoint.Count != 3)
                        viewPlanePoint.Clear();
                }

                // Changes made to the returned list are not written to the column; only assigning
                // a list through the setter stores new values.
                return viewPlanePoint;
            }
            set {
                // A null or empty list clears the column; a list of any other length is encoded as
                // given, and a later read empties it unless it held exactly three values.
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ViewPlanePoint").Value = null;
                else
                    GetAttrib("ViewPlanePoint").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                // Dropping the cache makes the next read decode the newly stored binary, so the
                // getter never returns a list that predates this assignment.
                viewPlanePoint = null;
            }
        }

        List<double> viewPlaneNormalVector = null;
        /// <summary>
        /// Works like ViewPlanePoint: it decodes to three doubles, keeps the list in a cache and
        /// stores null for an empty input.
        /// </summary>
        public List<double> ViewPlaneNormalVector
        {
            get
            {
                if (viewPlaneNormalVector == null)
                {
                    viewPlaneNormalVector = Converter_DoubleList.BinaryConvertTo(GetAttrib("ViewPlaneNormalVector").Binary, 3);
                    if (viewPlaneNormalVector.Count != 3)
                        viewPlaneNormalVector.Clear();
                }
                return viewPlaneNormalVector;
            }
            set
            {
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ViewPlaneNormalVector").Value = null;
                else
                    GetAttrib("ViewPlaneNormalVector").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                viewPlaneNormalVector = null;
            }
        }

        List<double> viewPlaneDirection = null;
        /// <summary>
        /// Works like ViewPlanePoint for the ViewPlaneDirection column, including the empty list
        /// when the decoded count is not 3.
        /// </summary>
        public List<double> ViewPlaneDirection
        {
            get
            {
                if (viewPlaneDirection == null)
                {
                    viewPlaneDirection = Converter_DoubleList.BinaryConvertTo(GetAttrib("ViewPlaneDirection").Binary, 3);
                    if (viewPlaneDirection.Count != 3)
                        viewPlaneDirection.Clear();
                }
                return viewPlaneDirection;
            }
            set
            {
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ViewPlaneDirection").Value = null;
                else
                    GetAttrib("ViewPlaneDirection").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                viewPlaneDirection = null;
            }
        }

        List<double> productionPlanePoint = null;
        /// <summary>
        /// Works like the view plane properties: it caches the decoded three-value list and resets
        /// the cache on assignment.
        /// </summary>
        public List<double> ProductionPlanePoint
        {
            get
            {
                if (productionPlanePoint == null)
                {
                    productionPlanePoint = Converter_DoubleList.BinaryConvertTo(GetAttrib("ProductionPlanePoint").Binary, 3);
                    if (productionPlanePoint.Count != 3)
                        productionPlanePoint.Clear();
                }
                return productionPlanePoint;
            }
            set
            {
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ProductionPlanePoint").Value = null;
                else
                    GetAttrib("ProductionPlanePoint").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                productionPlanePoint = null;
            }
        }

        List<double> productionPlaneNormalVector = null;
        /// <summary>
        /// Works like the other plane vectors; a stored list with a length other than 3 reads back
        /// empty.
        /// </summary>
        public List<double> ProductionPlaneNormalVector
        {
            get
            {
                if (productionPlaneNormalVector == null)
                {
                    productionPlaneNormalVector = Converter_DoubleList.BinaryConvertTo(GetAttrib("ProductionPlaneNormalVector").Binary, 3);
                    if (productionPlaneNormalVector.Count != 3)
                        productionPlaneNormalVector.Clear();
                }
                return productionPlaneNormalVector;
            }
            set
            {
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ProductionPlaneNormalVector").Value = null;
                else
                    GetAttrib("ProductionPlaneNormalVector").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                productionPlaneNormalVector = null;
            }
        }

        List<double> productionPlaneDirection = null;
        /// <summary>
        /// Works like the other plane vectors; reading before any value is stored decodes whatever
        /// the column holds, and a count other than 3 gives an empty list.
        /// </summary>
        public List<double> ProductionPlaneDirection
        {
            get
            {
                if (productionPlaneDirection == null)
                {
                    productionPlaneDirection = Converter_DoubleList.BinaryConvertTo(GetAttrib("ProductionPlaneDirection").Binary, 3);
                    if (productionPlaneDirection.Count != 3)
                        productionPlaneDirection.Clear();
                }
                return productionPlaneDirection;
            }
            set
            {
                if ((value == null) || (value.Count == 0))
                    GetAttrib("ProductionPlaneDirection").Value = null;
                else
                    GetAttrib("ProductionPlaneDirection").Binary = Converter_DoubleList.BinaryConvertFrom(value);
                productionPlaneDirection = null;
            }
        }

        /// <summary>
        /// A null column reads back as 0, which the setter itself never stores.
        /// </summary>
        public short ElementWidthType
        {
            get
            {
                if (! GetAttrib("ElementWidthType").IsNull)
                    return GetAttrib("ElementWidthType").Short;
                else
                    return (short)0;
            }
            set
            {
                // Only 1 to 5 are stored; 0 or any other number clears the column. Setting 0
                // stores null, and reading then gives 0 again, so 0 round-trips through null.
                switch (value)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        GetAttrib("ElementWidthType").Short = value;
                        break;
                    default:
                        GetAttrib("ElementWidthType").Value = null;
                        break;
                }
            }
        }

        /// <summary>
        /// A null column reads back as -2, outside the accepted -1 to 1, marking an unset edge.
        /// </summary>
        public short FittedPanelCuttedEdge
        {
            get
            {
                if (!GetAttrib("FittedPanelCuttedEdge").IsNull)
                    return GetAttrib("FittedPanelCuttedEdge").Short;
                else
                    return (short)-2;
            }
            set
            {
                // Only -1, 0 and 1 are stored; any other value, including -2, clears the column,
                // so set -2 followed by get gives -2 through null.
                switch (value)
                {
                    case -1:
                    case 0:
                    case 1:
                        GetAttrib("FittedPanelCuttedEdge").Short = value;
                        break;
                    default:
                        GetAttrib("FittedPanelCuttedEdge").Value = null;
                        break;
                }
            }
        }
        

        public string ReinforcementType
        {
            get { return GetAttrib("ReinforcementType").String; }
            set { GetAttrib("ReinforcementType").String = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion Attribut Getter und Setter


        /// <summary>
        /// Create empty element precast
        /// </summary>
        public CAttribElementPrecast()
        {}

        /// <summary>
        /// Create element precast from database
        /// </summary>
        public CAttribElementPrecast(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
                   
        }
       
        /// <summary>
        /// Create element precast with default values
        /// </summary>
        public CAttribElementPrecast(CDatabase Database, Guid AttribElementPrecastID)
            : base(Database)
		{
            // Only the ID and FactorIndex 1 are set; all other columns stay unassigned until their
            // properties are written.
            GetAttrib("AttribElementPrecastID").Guid = AttribElementPrecastID;
            FactorIndex = 1;
		}

        /// <summary>
        /// Create element precast with known values
        /// </summary>
        public CAttribElementPrecast(CDatabase Database, Guid ObjectID,
            string partname, string elementcattype, int positionnumber, string markNrText, 
            short productiontype, short casterrotate, 
            string surfacebottom, string surfacetop, string visibleExpositionClass, string invisibleExpositionClass, string expositionClassElem, 
            short elementtype, short visibleleafindex, short outerleafindex, double slabthickness,
            System.Guid cadfactoryID, int factorIndex, short includeInDesign, short rotateLatticeGirders, short productionSide,
            List<double> viewPlanePoint, List<double> viewPlaneNormalVector, List<double> viewPlaneDirection,
            List<double> productionPlanePoint, List<double> productionPlaneNormalVector, List<double> productionPlaneDirection,
            short elementWidthType, short fittedPanelCuttedEdge)
            : base(Database)
		{
            // Generates a new primary ID on every call and ignores any existing one, so each call
            // describes a separate record.
            GetAttrib("AttribElementPrecastID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("PartName").String = partname;
            GetAttrib("ElementCatType").String = elementcattype;
            GetAttrib("PositionNumber").Int = positionnumber;
            GetAttrib("MarkNrText").String = markNrText;
            GetAttrib("ProductionType").Short = productiontype;
            // Goes through the property setters here, not straight to GetAttrib, so the same null
            // rules apply as for later assignments: an unknown rotation, an empty exposition
            // class, an unaccepted side, width type or edge, or an empty plane list is stored as
            // null.
            CasterRotate = (ePrecastRotation)casterrotate;
            GetAttrib("SurfaceBottom").String = surfacebottom;
            GetAttrib("SurfaceTop").String = surfacetop;
            VisibleExpositionClass = visibleExpositionClass;
            InvisibleExpositionClass = invisibleExpositionClass;
            ExpositionClass = expositionClassElem;
            GetAttrib("ElementType").Short = elementtype;
            GetAttrib("VisibleLeafIndex").Short = visibleleafindex;
            GetAttrib("OuterLeafIndex").Short = outerleafindex;
            GetAttrib("SlabThickness").Double = slabthickness;
            GetAttrib("CADFactoryID").Guid = cadfactoryID;
            GetAttrib("FactorIndex").Int = factorIndex;
            // These two are written with the Int accessor, while their properties read them
            // through Short.
            GetAttrib("IncludeInDesign").Int = includeInDesign;
            GetAttrib("RotateLatticeGirders").Int = rotateLatticeGirders;
            ProductionSide = productionSide;
            ViewPlanePoint = viewPlanePoint;
            ViewPlaneNormalVector = viewPlaneNormalVector;
            ViewPlaneDirection = viewPlaneDirection;
            ProductionPlanePoint = productionPlanePoint;
            ProductionPlaneNormalVector = productionPlaneNormalVector;
            ProductionPlaneDirection = productionPlaneDirection;
            // Material, ReinforcementType and Revision have no parameter and stay unassigned after
            // this constructor.
            ElementWidthType = elementWidthType;
            FittedPanelCuttedEdge = fittedPanelCuttedEdge;
		}

		/// <summary>
		/// Declares the table name and every column; the name strings must match those used by
		/// GetAttrib in the accessors above, since attributes are looked up by name.
		/// </summary>
		protected override void Init()
		{
            base.Init();

            TableName = "tabAttribElementPrecast";
            AddAttrib(new CDbAttrib("AttribElementPrecastID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
            AddAttrib(new CDbAttrib("PartName", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ElementCatType", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("PositionNumber", SqlDbType.Int, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("MarkNrText", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ProductionType", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("CasterRotate", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("SurfaceBottom", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("SurfaceTop", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("PlasterExpositionBottom", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("PlasterExpositionTop", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ElementType", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("VisibleLeafIndex", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("OuterLeafIndex", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Material", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ExpositionClass", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("SlabThickness", SqlDbType.Float, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("CADFactoryID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("FactorIndex", SqlDbType.Int, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("IncludeInDesign", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("RotateLatticeGirders", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ProductionSide", SqlDbType.Int, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ViewPlanePoint", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ViewPlaneNormalVector", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ViewPlaneDirection", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ProductionPlanePoint", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ProductionPlaneNormalVector", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ProductionPlaneDirection", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ElementWidthType", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("FittedPanelCuttedEdge", SqlDbType.SmallInt, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ReinforcementType", SqlDbType.NVarChar, CDbAttrib.ATTRIB));
		    AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB));
        }
    }

    public class CAttribElementPrecastSet : CDbSet
	{
        /// <summary>
        /// Each read builds a new record from the row through GetObject, so edits to one returned
        /// instance are not seen through another read of the same index.
        /// </summary>
        public CAttribElementPrecast this[int nIndex]
		{
            get { return (CAttribElementPrecast)GetObject(nIndex); }
		}

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribElementPrecast Res = new CAttribElementPrecast(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return Res;
		}

        internal CAttribElementPrecastSet(CDatabase Database, string csSqlCommand): base(Database)
		{
            CommandText = csSqlCommand;
		}

		public CAttribElementPrecastSet(CDatabase Database) : base(Database)
	    {
            // Reads every row and column of the table; the precast record is filled from whichever
            // columns the row holds.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribElementPrecastSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // Only nCount fills {0}, since the table name is joined in before formatting; nCount 5
            // gives SELECT TOP 5 * FROM tabAttribElementPrecast.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribElementPrecastSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // Uses the given command as is and leaves CommandText unset.
            objSelectCommand = cmd;
        }

        protected override void Init()
		{
            base.Init();

            TableName = "tabAttribElementPrecast";
        }
    }
}
