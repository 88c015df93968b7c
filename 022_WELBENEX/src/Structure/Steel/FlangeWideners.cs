using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural flange widener of the steel structure.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * </remarks>
     */

    [Serializable]
    public class FlangeWideners : DsEntity, IXmlIndex 
    {
        /*
         * Class represents flange widener fabricated product. It has following attributes:
         * - Name (the name of the flange widener, This atribute is not described in TORTETRA.OpenInterface XML documentation)
         * - Beam (beam on which this flange widener should be allocated. This attribute is required by Tortetra.Steel in order to be imported and it is also used while exporting CGB file)
         * - Xml:id (specifying the id of the this flange widener)
         * - Thickness (Specifies the thickness of the flange widener).
         * - Length - Length of the flange widener.
         * - Height - Height of the flange widener.
         */

        private string m_name;
        /// <summary>
        /// The beam setter does not check its value, although the constructor rejects null.
        /// </summary>
        private Beam m_refMember;
        private double m_length;
        private double m_height;
        /// <summary>
        /// th10 is only a default; the constructor always overwrites it.
        /// </summary>
        private DbThickness m_thickness = DbThickness.th10;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int         m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlangeWideners"/> class.
        /// </summary>
        public FlangeWideners(string _name, Beam _beam, DbThickness _thickness, double _length, double _height) 
        {
            // The length and height are not checked, so zero or negative values are stored as
            // given.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");

            m_name       = _name;
            m_refMember  = _beam;
            m_thickness  = _thickness;
            m_length     = _length;
            m_height     = _height;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the name of the flange widener.
         * </summary>
         */
        public string name { get { return m_name; } set { m_name = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the beam.
         * </summary>
         */
        public Beam beam { get { return m_refMember; } set { m_refMember = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the thickness.
         * </summary>
         */
        public DbThickness thickness { get { return m_thickness; } set { m_thickness = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the length.
         * </summary>
         */
        public double length { get { return m_length; } set { m_length = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the height.
         * </summary>
         */
        public double height { get { return m_height; } set { m_height = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the flange widener index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
