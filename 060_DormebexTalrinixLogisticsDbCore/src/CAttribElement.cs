/*
 * Maps one row of the tabAttribElement table onto typed properties. Init registers each column by
 * name, SQL type and key kind, and each column property reads or writes that column by name
 * through GetAttrib. The three matrix properties wrap the stored binary in a CMatrix on first read
 * and keep that cached object in step with later writes through the setter. The constructors fill
 * a new element with a fresh AttribElementID, the given object and placement data, and fixed
 * default Guids for DivisionID and MaterialSurfaceID unless a division is passed. Setting
 * InitializeForGeometryTemplate to true cuts the column list down to ObjectID, Matrix and
 * ArticleID.
 */
using System;
using System.Data;
using Microsoft.SqlServer.Types;

//! This namespace contains classes for direct access to the database and does not serve simple data access

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /*! \brief This class is used to directly access the database table of attributed elements.
	 */
    public partial class CAttribElement : CDbTable
    {
        /*! \brief Flag to indicate, if the element is going to be used as geometry template
         */
        private bool initializeForGeometryTemplate;

        /// <summary>
        /// Cached wrappers for the Matrix, MatrixStack and MatrixCaster columns. Only the matching
        /// getter creates them, and the constructors write the columns directly without touching
        /// them, so the first read always wraps whatever binary the column holds at that moment.
        /// </summary>
        private CMatrix dbMatrix;
        private CMatrix dbMatrixStack;
        private CMatrix dbMatrixCaster;

        /*! \brief Element Id for identification and linking purposes
         */
        public Guid AttribElementID
        {
            // The property keeps no copy of its own; every get and set goes to the AttribElementID
            // column, so a value written through GetAttrib elsewhere is seen here at once.
            get { return GetAttrib("AttribElementID").Guid; }
            set { GetAttrib("AttribElementID").Guid = value; }
        }
        /*! \brief Object Id for identification and linking purposes
         */
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        /*! \brief This object is used to define a logical parent (as opposed to the geometric position)
         */
        public Boolean IsParent
        {
            get { return GetAttrib("IsParent").Bit; }
            set { GetAttrib("IsParent").Bit = value; }
        }
        /*! \brief Number of components in urban furniture system
         */
        public Int32 Nr
        {
            get { return GetAttrib("Nr").Int; }
            set { GetAttrib("Nr").Int = value; }
        }
        /*! \brief transformation matrix for the positioning of furniture
         */
        public CMatrix Matrix
        {
            get
            {
                // Wraps the stored binary once and then returns the same instance on every read.
                // For example, after one read, a direct write to GetAttrib("Matrix").Binary is not
                // seen through this property, because the cached wrapper is returned unchanged;
                // only the setter keeps column and wrapper together.
                if (dbMatrix == null)
                {
                    dbMatrix = new CMatrix(GetAttrib("Matrix").Binary);
                }
                return dbMatrix;
            }
            set
            {
                // Null clears the column, and an existing wrapper has its BinData cleared rather
                // than being dropped, so references already handed out reflect the change.
                if (value == null)
                {
                    GetAttrib("Matrix").Binary = null;
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = null;
                    }

                }
                else
                {
                    // The passed CMatrix is not kept; only its BinData goes into the column and
                    // into the cached wrapper. If nothing was read yet, the cache stays null and
                    // the next get wraps the new column value.
                    GetAttrib("Matrix").Binary = value.BinData;
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = value.BinData;
                    }
                }
            }
        }
        /*! \brief transformation matrix for the positioning of furniture
         */
        public CMatrix MatrixStack
        {
            get
            {
                if (dbMatrixStack == null)
                {
                    // Same lazy wrapping as Matrix, applied to the MatrixStack column.
                    dbMatrixStack = new CMatrix(GetAttrib("MatrixStack").Binary);
                }
                return dbMatrixStack;
            }
            set
            {
                if (value == null)
                {
                    // Null and non-null handling mirror the Matrix setter: the column and any
                    // wrapper already handed out are updated together.
                    GetAttrib("MatrixStack").Binary = null;
                    if (dbMatrixStack != null)
                    {
                        dbMatrixStack.BinData = null;
                    }

                }
                else
                {
                    GetAttrib("MatrixStack").Binary = value.BinData;
                    if (dbMatrixStack != null)
                    {
                        dbMatrixStack.BinData = value.BinData;
                    }
                }
            }
        }
        /*! \brief transformation matrix for the positioning of furniture
         */
        public CMatrix MatrixCaster
        {
            get
            {
                if (dbMatrixCaster == null)
                {
                    // Same lazy wrapping as Matrix, applied to the MatrixCaster column.
                    dbMatrixCaster = new CMatrix(GetAttrib("MatrixCaster").Binary);
                }
                return dbMatrixCaster;
            }
            set
            {
                if (value == null)
                {
                    GetAttrib("MatrixCaster").Binary = null;
                    if (dbMatrixCaster != null)
                    {
                        dbMatrixCaster.BinData = null;
                    }

                }
                else
                {
                    GetAttrib("MatrixCaster").Binary = value.BinData;
                    if (dbMatrixCaster != null)
                    {
                        dbMatrixCaster.BinData = value.BinData;
                    }
                }
            }
        }       
        /*! \brief Element typifying the building elements according to IFC objects
         */
        public Guid ElementTyp
        {
            get { return GetAttrib("ElementTyp").Guid; }
            set { GetAttrib("ElementTyp").Guid = value; }
        }
        /*! \brief LogParentID used to use IFC object structures -> mother/child structure
         */
        public Guid LogParentID
        {
            get { return GetAttrib("LogParentID").Guid; }
            set { GetAttrib("LogParentID").Guid = value; }
        }
        /*! \brief Link to article
         */
        public Guid ArticleID
        {
            get { return GetAttrib("ArticleID").Guid; }
            set { GetAttrib("ArticleID").Guid = value; }
        }
        /// <summary>
        /// No constructor here assigns Revision; it holds only what a loaded row or a caller puts
        /// in.
        /// </summary>
        public Int32 Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        /// <summary>
        /// Constructors without a divisionId argument store a fixed default Guid here.
        /// </summary>
        public Guid DivisionID
        {
            get { return GetAttrib("DivisionID").Guid; }
            set { GetAttrib("DivisionID").Guid = value; }
        }
        /// <summary>
        /// Every constructor that takes a Database and ObjectID stores the same fixed Guid here;
        /// none of them accepts another value.
        /// </summary>
        public Guid MaterialSurfaceID
        {
            get { return GetAttrib("MaterialSurfaceID").Guid; }
            set { GetAttrib("MaterialSurfaceID").Guid = value; }
        }
        /// <summary>
        /// Only the overloads that end in a string argument set this column, which Init registers
        /// as NVarChar.
        /// </summary>
        public String MaterialString
        {
            get { return GetAttrib("MaterialString").String; }
            set { GetAttrib("MaterialString").String = value; }
        }

        #region CDbTable Erzeugungsfunktionen
        /*! \brief Default constructor
         * 
         * Aloowws generation of an unconnected object of type CAttribElement.
         * While this object can be used for addressing attributes and exameine their content,
         * the object is no longer connected to any database.
         */
        public CAttribElement()
        {
        }
        /*! \brief Data table constructor
         * 
         * This constructor can be used for generating an unconnected CAttribElement database object 
         * from a previoously defined DataRow object. If needed it populates all database table attributes 
         * from the DataRow.
         */
        public CAttribElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        /*! \brief Constructor for creating an AttribElement connected to a given object
         */
        internal CAttribElement(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // This constructor writes the ObjectID argument into the ObjectID column and
            // generates a new AttribElementID.
            GetAttrib("AttribElementID").Guid = Guid.NewGuid();
            // Only the ID, the object link and the two default Guids are set; IsParent, Nr, the
            // matrices, ElementTyp and the other columns are left unassigned.
            GetAttrib("ObjectID").Guid = ObjectID;
            // set Default DivisionID
            GetAttrib("DivisionID").Guid = new Guid("AC21B9A1-8853-4658-9FBF-0CF62340BD18");
            // This Guid literal recurs in all five constructors that take an ObjectID, and the
            // DivisionID literal above recurs in three, so a changed default must be changed in
            // each place.
            GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
        }
        /// <summary>
        /// A null matrix argument skips its column instead of writing null. The matrices are
        /// written through GetAttrib, so the cached wrappers are built from these bytes on the
        /// first property read. ElementTyp and LogParentID are stored as given, including
        /// Guid.Empty.
        /// </summary>
        public CAttribElement(CDatabase Database, Guid ObjectID, Boolean isparent, Int32 nr, CMatrix matrix, CMatrix matrixStack, CMatrix matrixcaster, Guid elementtyp, Guid logparentid)
            : base(Database)
        {
            // Defaults
            GetAttrib("AttribElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("IsParent").Bit = isparent;
            GetAttrib("Nr").Int = nr;
            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }
            if (matrixStack != null)
            {
                GetAttrib("MatrixStack").Binary = matrixStack.BinData;
            }
            if (matrixcaster != null)
            {
                GetAttrib("MatrixCaster").Binary = matrixcaster.BinData;
            }
            GetAttrib("ElementTyp").Guid = elementtyp;
            GetAttrib("LogParentID").Guid = logparentid;
            // set Default DivisionID
            GetAttrib("DivisionID").Guid = new Guid("AC21B9A1-8853-4658-9FBF-0CF62340BD18");
            GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
        }

        /// <summary>
        /// Same as the previous overload plus the MaterialString column; DivisionID still gets the
        /// fixed default.
        /// </summary>
        public CAttribElement(CDatabase Database, Guid ObjectID, Boolean isparent, Int32 nr, CMatrix matrix, CMatrix matrixStack, CMatrix matrixcaster, Guid elementtyp, Guid logparentid,string materialString)
            : base(Database)
        {
            // Defaults
            GetAttrib("AttribElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("IsParent").Bit = isparent;
            GetAttrib("Nr").Int = nr;
            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }
            if (matrixStack != null)
            {
                GetAttrib("MatrixStack").Binary = matrixStack.BinData;
            }
            if (matrixcaster != null)
            {
                GetAttrib("MatrixCaster").Binary = matrixcaster.BinData;
            }
            GetAttrib("ElementTyp").Guid = elementtyp;
            GetAttrib("LogParentID").Guid = logparentid;
            // set Default DivisionID
            GetAttrib("DivisionID").Guid = new Guid("AC21B9A1-8853-4658-9FBF-0CF62340BD18");
            GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
            GetAttrib("MaterialString").String = materialString;
        }

        /// <summary>
        /// The division comes from the caller instead of the default; MaterialString is left
        /// unassigned.
        /// </summary>
        public CAttribElement(CDatabase Database, Guid ObjectID, Boolean isparent, Int32 nr, CMatrix matrix, CMatrix matrixStack, CMatrix matrixcaster, Guid elementtyp, Guid logparentid, Guid divisionId)
            : base(Database)
        {
            // Defaults
            GetAttrib("AttribElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("IsParent").Bit = isparent;
            GetAttrib("Nr").Int = nr;
            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }
            if (matrixStack != null)
            {
                GetAttrib("MatrixStack").Binary = matrixStack.BinData;
            }
            if (matrixcaster != null)
            {
                GetAttrib("MatrixCaster").Binary = matrixcaster.BinData;
            }
            GetAttrib("ElementTyp").Guid = elementtyp;
            GetAttrib("LogParentID").Guid = logparentid;
            GetAttrib("DivisionID").Guid = divisionId;
            GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
        }
        /// <summary>
        /// Takes an explicit division together with a material name, which goes into the
        /// MaterialString column.
        /// </summary>
        public CAttribElement(CDatabase Database, Guid ObjectID, Boolean isparent, Int32 nr, CMatrix matrix, CMatrix matrixStack, CMatrix matrixcaster, Guid elementtyp, Guid logparentid, Guid divisionId, string materialName)
            : base(Database)
        {
            // Defaults
            GetAttrib("AttribElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("IsParent").Bit = isparent;
            GetAttrib("Nr").Int = nr;
            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }
            if (matrixStack != null)
            {
                GetAttrib("MatrixStack").Binary = matrixStack.BinData;
            }
            if (matrixcaster != null)
            {
                GetAttrib("MatrixCaster").Binary = matrixcaster.BinData;
            }
            GetAttrib("ElementTyp").Guid = elementtyp;
            GetAttrib("LogParentID").Guid = logparentid;
            GetAttrib("DivisionID").Guid = divisionId;
            GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
            GetAttrib("MaterialString").String = materialName;
        }
        #endregion

        /// <summary>
        /// base.Init runs before the table name and columns are set. The names registered here are
        /// the keys that properties and constructors pass to GetAttrib, so renaming a column means
        /// changing both places. ObjectID is the column marked PKEY and AttribElementID the one
        /// marked FKEY. CADFactoryID, Min and Max use the three-argument CDbAttrib form and have no
        /// properties here, and Layer is registered with the FUNCTION kind.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribElement";
            AddAttrib(new CDbAttrib("AttribElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("IsParent", SqlDbType.Bit, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("MatrixStack", SqlDbType.Binary, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("MatrixCaster", SqlDbType.Binary, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("ElementTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ArticleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("LogParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DivisionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaterialSurfaceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("MaterialString", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CADFactoryID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Min", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Max", SqlDbType.Binary, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Layer", SqlDbType.UniqueIdentifier, CDbAttrib.FUNCTION, false));
        }
        /// <summary>
        /// Write-only switch. Setting true drops every registered column and re-adds just ObjectID,
        /// Matrix and ArticleID, so only those three remain registered for this object. Setting
        /// false only stores the flag, and columns removed by an earlier true are not restored.
        /// </summary>
        public Boolean InitializeForGeometryTemplate
        {
            set
            {
                // Initialize this element for using it as template
                initializeForGeometryTemplate = value;
                if (initializeForGeometryTemplate)
                {
                    // remove all attributes
                    RemoveAllAttribs();

                    // add some needed attributes
                    AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
                    AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary, CDbAttrib.ATTRIB, true));
                    AddAttrib(new CDbAttrib("ArticleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
                }
            }
        }
    }
}
