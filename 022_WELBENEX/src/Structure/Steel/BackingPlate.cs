/*
 * Describes a plate tied to one beam: a name, the referenced Beam, a Material, a thickness chosen
 * from DbThickness, a top offset and a height, plus an index exposed for IXmlIndex. Only the
 * constructor checks its arguments; the properties afterwards assign values without checks.
 */
namespace WELBENEX.Structure.Steel
{
    using System;
    using WELBENEX.Export;
    using WELBENEX.Tools.DBC;

    [Serializable]
    public class BackingPlate : DsEntity, IXmlIndex
    {
        #region Private FIELD
        private string m_name;
        private Beam m_refMember = null;
        private Material m_material = null;

        private DbThickness m_thickness = DbThickness.th10;

        private double m_topOffset = 0.0;
        private double m_height = 0.0;

        /// <summary>
        /// Starts at -1 and changes only through the index property; the constructor leaves it
        /// unset.
        /// </summary>
        private int m_xmlIndex = -1;

        #endregion

        #region Public constructor definition

        /// <summary>
        /// The name must be non-null and non-empty, and beam and material must be non-null. Top and
        /// height are stored without range checks, so zero or negative values are accepted.
        /// </summary>
        public BackingPlate(string _name, Beam _beam, Material _material,
                            DbThickness _thickness, double _top, double _height)
        {
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_material != null, "material must be valid");

            this.m_name = _name;
            this.m_refMember = _beam;
            this.m_material = _material;
            this.m_thickness = _thickness;
            m_topOffset = _top;
            m_height = _height;
        }

        #endregion

        #region Property

        /// <summary>
        /// The setters do not repeat the constructor's checks, so name, beam or material can later
        /// be set to null or empty.
        /// </summary>
        public string name
        {
            get
            {
                return this.m_name;
            }
            set {
                this.m_name = value;
            }
        }

        public Beam beam
        {
            get {
                return this.m_refMember;
            }
            set {
                this.m_refMember = value;
            }
        }

        public Material material
        {
            get
            {
                return this.m_material;
            }
            set
            {
                this.m_material = value;
            }
        }

        public DbThickness thickness
        {
            get
            {
                return this.m_thickness;
            }
            set
            {
                this.m_thickness = value;
            }
        }

        public double top
        {
            get { return m_topOffset; }
            set { m_topOffset = value; }
        }

        public double height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public int index
        {
            get { return this.m_xmlIndex; }
            set { this.m_xmlIndex = value; }
        }

        #endregion


    } // BackingPlate

} // Structure
