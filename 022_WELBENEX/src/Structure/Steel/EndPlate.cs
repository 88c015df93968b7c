using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel end-plate.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * </remarks>
     */

    [Serializable]
    public class EndPlate : DsEntity, IXmlIndex 
    {
        private Beam           m_refMember;
        /// <summary>
        /// The name is readonly and has no setter, so it cannot change after construction.
        /// </summary>
        private readonly string      m_name;
        private Material       m_material;
        /// <summary>
        /// The input mode tells which values define the plate: TopBottomLeftRight uses the four
        /// offsets and TopHeightWidth uses top, height and width. The values are not kept
        /// consistent with each other.
        /// </summary>
        private ConnInput      m_input;
        private double         m_top;
        private double         m_bottom;
        private double         m_left;
        private double         m_right;
        private double         m_width;       
        private double         m_height;
        /// <summary>
        /// th10 is only a default; the constructor always overwrites it.
        /// </summary>
        private DbThickness    m_dbThickness = DbThickness.th10;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int            m_xmlIndex = -1;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="EndPlate"/> class.
        /// </summary>
        public EndPlate(string _name, Beam _beam, Material _material, DbThickness _thickness)
        {
            // The beam and material setters repeat the non-null checks, so these two references
            // stay non-null for the object's whole life.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_material != null, "material must be valid");

            m_name        = _name;
            m_refMember   = _beam;
            m_material    = _material;
            // The input mode is not a constructor parameter; it starts as the first enum value,
            // TopBottomLeftRight.
            m_dbThickness = _thickness;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the name of the end plate.
         * </summary>
         */
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the beam.
         * </summary>
         */
        public Beam beam { get { return m_refMember; } set { 
            DBCCond.Require(value != null, "bema must be valid");
            m_refMember = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the material.
         * </summary>
         */
        public Material material 
        { 
            get { return m_material; }
            set 
            {
                DBCCond.Require(value != null, "material must be valid");
                m_material = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the thickness.
         * </summary>
         */
        public DbThickness thickness { get { return m_dbThickness; } set { m_dbThickness = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the input.
         * </summary>
         */
        public ConnInput input { get { return m_input; } set { m_input = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the top of the end plate.
         * </summary>
         */
        public double top {	get { return m_top; } set { m_top = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bottom of the end plate.
         * </summary>
         */
        public double bottom { get { return m_bottom; } set { m_bottom = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the right of the end plate.
         * </summary>
         */
        public double right { get { return m_right; } set { m_right = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the left  of the end plate.
         * </summary>
         */
        public double left { get { return m_left; } set { m_left = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the width of the end plate.
         * </summary>
         */
        public double width { get { return m_width; } set { m_width = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the height of the end plate.
         * </summary>
         */
        public double height { get { return m_height; } set { m_height = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the end plate index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Describes the end plate input possibilities.
         * </summary>
         */
        public enum ConnInput : byte { TopBottomLeftRight, TopHeightWidth }

        #endregion
    }
}
