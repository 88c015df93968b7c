using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural Cleat of the joint in structural steel (angle bracket).
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * - ESDEP Worked Example 1<br/>
     * - ESDEP Lecture 19<br/>
     * - ESDEP Lecture 17<br/>
     * </remarks>
     */

    [Serializable]
    public class Cleat : DsEntity, IXmlIndex 
    {
        /*
         * Class represents cleat fabricated product
         * The class has following attributes:
         * - Name (Name of this object - it is unique in the backup for each DsEntity)
         * - Beam (reference to detailing member where this fabricated product is located)
         * - Xml:id (xml unique id, 'id = "Cleat_1"')
         * - CrossSection (reference to the exiting Cross section in the backup)
         * - b - width of the plate (width is used when cleat property Rotated=false)
         * - h - height of the plate (used when cleat property Rotated=true)
         * - p - distance to bolt row
         * - distanceCss - distance between cross sections
         * - Rotate - rotate influences, how the cleat will be rotated on the steel member during the import to TORTETRA.Steel
         * - Symetrical - specifies, if the equal angles bracket will be exported to TORTETRA.Steel
         */

        private string   m_name;
        /// <summary>
        /// Unlike the bolt parts, these setters do not check their values, so the name, beam and
        /// cross section can later be set to null or empty although the constructor rejects them.
        /// </summary>
        private Beam     m_refMember;
        private CrossSection m_css;
        /// <summary>
        /// b is used when rotate is false and h when rotate is true; both are always stored.
        /// </summary>
        private double   m_b;
        private double   m_h;
        private double   m_p;
        private double   m_distanceBetweenCss;
        /// <summary>
        /// Both flags start false and are not set by the constructor.
        /// </summary>
        private bool     m_rotate;
        private bool     m_symetrical;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int      m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Cleat"/> class.
        /// </summary>
        public Cleat(string _name, Beam _beam, CrossSection _crossSection, double _b, double _h, double _p, double _distanceCss) 
        {
            // b, h, p and distanceCss are not checked, so negative values are stored as given.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_crossSection != null, "crossSection must be valid");

            m_name              = _name;
            m_refMember         = _beam;
            m_css               = _crossSection;
            m_b                 = _b;
            m_h                 = _h;
            m_p                 = _p;
            // distanceBetweenCss is set only here; no property reads or writes it.
            m_distanceBetweenCss= _distanceCss;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the name of the cleat.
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
         * Gets or sets the cross section.
         * </summary>
         */
        public CrossSection crossSection { get { return m_css; } set { m_css = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the width.
         * </summary>
         */
        public double b { get { return m_b; } set { m_b = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the height.
         * </summary>
         */
        public double h { get { return m_h; } set { m_h = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the distance to the bolt row.
         * </summary>
         */
        public double p { get { return m_p; } set { m_p = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets if the cleat is rotated.
         * </summary>
         */
        public bool rotate { get { return m_rotate; } set { m_rotate = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets if the cleat is symetrical.
         * </summary>
         */
        public bool symetrical { get { return m_symetrical; } set { m_symetrical = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the cleat index.
         * </summary>
         */
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
