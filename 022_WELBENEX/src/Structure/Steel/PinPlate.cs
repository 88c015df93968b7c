using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural pin plate of the joint in structural steel.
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
    public class PinPlate : DsEntity, IXmlIndex 
    {
        /// <summary>
        /// The default value is One, so a new plate counts as a single plate until it is set.
        /// </summary>
        public enum NumberOfPlates { One, Two}

        private string   m_name;
        private Beam     m_refMember;
        private Material m_material;
        private double   m_b;
        private double   m_h;
        private double   m_p;
        /// <summary>
        /// distanceBetweenCss is set only here; no property reads or writes it.
        /// </summary>
        private double   m_distanceBetweenCss;
        private NumberOfPlates m_numberOfPlates;
        private bool     m_symetrical;
        /// <summary>
        /// th10 is only a default; the constructor always overwrites it.
        /// </summary>
        private DbThickness   m_thickness = DbThickness.th10;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int      m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="PinPlate"/> class.
        /// </summary>
        public PinPlate(string _name, Beam _beam, Material _material, DbThickness _thickness,
            double _b, double _h, double _p, double _distanceCss)
        {
            // The constructor rejects a null material, but the material setter does not check its
            // value.
            DBCCond.Require(_name != null, "name must be valis");
            DBCCond.Require(_name.Length > 0, "name must be valis");
            DBCCond.Require(_beam != null, "beam must be valis");
            DBCCond.Require(_material != null, "material must be valis");

            m_name                = _name;
            m_refMember           = _beam;
            m_material            = _material;
            m_thickness           = _thickness;
            m_b                   = _b;
            m_h                   = _h;
            m_p                   = _p;
            m_distanceBetweenCss  = _distanceCss;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the name of the pin.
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
         * Gets or sets the material.
         * </summary>
         */
        public Material material { get { return m_material; } set { m_material = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the thickness.
         * </summary>
         */
        public DbThickness thickness { get { return m_thickness; } set { m_thickness = value; } }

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
         * Gets or sets the number of plates.
         * </summary>
         */
        public NumberOfPlates numberOfPlates { get { return m_numberOfPlates; } set { m_numberOfPlates = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets if the pin is symetrical.
         * </summary>
         */
        public bool symetrical { get { return m_symetrical; } set { m_symetrical = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the pin index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
