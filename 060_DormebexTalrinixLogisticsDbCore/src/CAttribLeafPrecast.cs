/*
 * Maps one row of tabAttribLeafPrecast onto typed properties: material, steel-grade references, a
 * layer thickness and six formwork settings for an object. The Guid setters store Guid.Empty as
 * null, and LayerThickness stores a value of -100 as null. The formwork properties convert between
 * the FormworkAttributes enum and SmallInt columns. The shorter creating constructor sets
 * identity, material and thickness through these setters; the longer one chains to it and then
 * adds the six formwork values.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribLeafPrecast : CDbTable
    {

        #region Public Properties

        public Guid AttribLeafPrecastID
        {
            get { return GetAttrib("AttribLeafPrecastID").Guid; }
            set { GetAttrib("AttribLeafPrecastID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid MaterialID
        {
            get
            {
                return GetAttrib("MaterialID").Guid;                
            }
            set
            {
                // Guid.Empty is stored as null here, the same as in the three steel-grade
                // properties.
                if (value == Guid.Empty)
                    GetAttrib("MaterialID").Value = null;
                else
                    GetAttrib("MaterialID").Guid = value;
            }
        }

        public Guid SteelGradeDimID
        {
            get 
            {
                return GetAttrib("SteelGradeDimID").Guid;                
            }
            set
            {
                if (value == Guid.Empty)
                    GetAttrib("SteelGradeDimID").Value = null;
                else
                    GetAttrib("SteelGradeDimID").Guid = value;
            }
        }

        public string Material
        {
            get { return GetAttrib("Material").String; }
            // Assigned directly, with no mapping to null, unlike the Guid properties next to it.
            set { GetAttrib("Material").String = value; }
        }

        public Double LayerThickness
        {
            get { return GetAttrib("LayerThickness").Double; }
            set
            {
                // The value is rounded to one decimal before the check: -100.04 rounds to -100.0
                // and stores null, while -100.06 rounds to -100.1 and is stored as it is.
                if (Math.Round(value, 1) == -100.0)
                    GetAttrib("LayerThickness").Value = null;
                else
                    GetAttrib("LayerThickness").Double = value;
            }
        }

        public Guid SteelGradeReinfID
        {
            get
            {
                return GetAttrib("SteelGradeReinfID").Guid;
            }
            set
            {
                if (value == Guid.Empty)
                    GetAttrib("SteelGradeReinfID").Value = null;
                else
                    GetAttrib("SteelGradeReinfID").Guid = value;
            }
        }
        public Guid SteelGradeMeshID
        {
            get
            {
                return GetAttrib("SteelGradeMeshID").Guid;
            }
            set
            {
                if (value == Guid.Empty)
                    GetAttrib("SteelGradeMeshID").Value = null;
                else
                    GetAttrib("SteelGradeMeshID").Guid = value;
            }
        }

        public FormworkAttributes FABottomLevel
        {
            get {
                // The enum is kept as a 16-bit number in the BottomLevel column, so any
                // FormworkAttributes value must fit in Int16 to come back unchanged; the other
                // five formwork properties work the same way on their own columns.
                return (FormworkAttributes)GetAttrib("BottomLevel").Short;
            }
            set
            {
                GetAttrib("BottomLevel").Short = (Int16)value;
            }
        }

        public FormworkAttributes FATopLevel
        {
            get
            {
                return (FormworkAttributes)GetAttrib("TopLevel").Short;
            }
            set
            {
                GetAttrib("TopLevel").Short = (Int16)value;
            }
        }

        public FormworkAttributes FALeftEdge
        {
            get
            {
                return (FormworkAttributes)GetAttrib("LeftEdge").Short;
            }
            set
            {
                GetAttrib("LeftEdge").Short = (Int16)value;
            }
        }

        public FormworkAttributes FARightEdge
        {
            get
            {
                return (FormworkAttributes)GetAttrib("RightEdge").Short;
            }
            set
            {
                GetAttrib("RightEdge").Short = (Int16)value;
            }
        }

        public FormworkAttributes FASlopingEdges
        {
            get
            {
                return (FormworkAttributes)GetAttrib("SlopingEdges").Short;
            }
            set
            {
                GetAttrib("SlopingEdges").Short = (Int16)value;
            }
        }

        public FormworkAttributes FAOtherEdges
        {
            get
            {
                return (FormworkAttributes)GetAttrib("OtherEdges").Short;
            }
            set
            {
                GetAttrib("OtherEdges").Short = (Int16)value;
            }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        #endregion

        #region Con/Destructors

        public CAttribLeafPrecast()
        { }

        public CAttribLeafPrecast(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate)
        { }

        public CAttribLeafPrecast(CDatabase Database, Guid AttribLeafPrecastID)
            : base(Database)
        {
            // Only the key is set; all other columns stay at their defaults.
            GetAttrib("AttribLeafPrecastID").Guid = AttribLeafPrecastID;
        }

        public CAttribLeafPrecast(CDatabase Database, Guid ObjectID, Guid materialID, Guid steelgradedimID, Guid steelgradeReinfdimID, Guid steelgradeMeshdimID, string material, double layerThickness)
            : base(Database)
        {
            // Each new record gets a fresh key, and the Guid arguments pass through their setters,
            // so Guid.Empty arguments become null.
            GetAttrib("AttribLeafPrecastID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            this.MaterialID = materialID;
            this.SteelGradeDimID = steelgradedimID;
            this.SteelGradeReinfID = steelgradeReinfdimID;
            this.SteelGradeMeshID = steelgradeMeshdimID;
            // Material is written to the attribute directly, just as its property setter does.
            GetAttrib("Material").String = material;
            // Goes through the setter, so a thickness that rounds to -100.0 is stored as null.
            this.LayerThickness = layerThickness;
        }

        public CAttribLeafPrecast(CDatabase database, Guid objectID, Guid materialID, Guid steelgradedimID, Guid steelgradeReinfdimID,
            Guid steelgradeMeshdimID, string material, double layerThickness, FormworkAttributes faBottomLevel, FormworkAttributes faTopLevel,
            FormworkAttributes faLeftEdge, FormworkAttributes faRightEdge, FormworkAttributes faSlopingEdges, FormworkAttributes faOtherEdges)
            :
            this(database, objectID, materialID, steelgradedimID, steelgradeReinfdimID, steelgradeMeshdimID, material, layerThickness)
        {
            // These run after the chained constructor has set identity, material and thickness;
            // records made by the shorter overload keep the default formwork values.
            this.FABottomLevel = faBottomLevel;
            this.FATopLevel = faTopLevel;
            this.FALeftEdge = faLeftEdge;
            this.FARightEdge = faRightEdge;
            this.FASlopingEdges = faSlopingEdges;
            this.FAOtherEdges = faOtherEdges;
        }

        #endregion

        #region DB functions
        /// <summary>
        /// The column names here must match the strings used in the accessors; for example
        /// FABottomLevel reads BottomLevel, not FABottomLevel.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribLeafPrecast";

            AddAttrib(new CDbAttrib("AttribLeafPrecastID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("MaterialID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SteelGradeDimID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Material", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LayerThickness", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SteelGradeReinfID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SteelGradeMeshID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

            // The six formwork columns are SmallInt to match the Int16 casts in the FA properties.
            AddAttrib(new CDbAttrib("BottomLevel", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TopLevel", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LeftEdge", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RightEdge", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SlopingEdges", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OtherEdges", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #endregion
    }
}
