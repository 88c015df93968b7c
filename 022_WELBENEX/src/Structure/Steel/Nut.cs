using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel Nut.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-10
     * </remarks>
     */

    [Serializable]
    public class Nut : DsEntity, IXmlIndex 
    {
        /*
         * This class represents bolt nut. It has following atributes:
         * - Name (name of the type of nut, e.g.: M10)
         * - Diameter (diameter of the nut)
         * - DiagonalDiameter (diagonal diameter of the nut)
         * - Height (height of the nut)
         */

        private readonly String   m_name;
        /// <summary>
        /// Every dimension must stay zero or more; the constructor and setters both check this,
        /// while NaN still passes the !(x &lt; 0) form.
        /// </summary>
        private double            m_diameter;
        private double            m_diagonalDiameter;
        private double            m_height;    
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int               m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Nut"/> class.
        /// </summary>
        public Nut(string _name, double _diameter, double _diagonalDiameter, double _height) 
        {
            // The name is readonly, so the checks here are its only guard; there is no setter to
            // change it later.
            DBCCond.Require(_name != null, "Name must be valid");
            DBCCond.Require(_name.Length > 0, "Name must be valid");
            DBCCond.Require(!(_diameter < 0), "diameter must be valid");
            DBCCond.Require(!(_diagonalDiameter < 0), "diagonalDiameter must be valid");
            DBCCond.Require(!(_height < 0), "height must be valid");

            m_name             = _name;
            m_diameter         = _diameter;
            m_diagonalDiameter = _diagonalDiameter;
            m_height           = _height;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the name of the Nut.
         * </summary>
         */
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the diameter of the nut.
         * </summary>
         */
        public double diameter 
        { 
            get { return m_diameter; } 
            set {
                DBCCond.Require(!(value < 0), "diameter must be valid");
                m_diameter = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the diagonalDiameter of the nut.
         * </summary>
         */
        public double diagonalDiameter 
        { 
            get { return m_diagonalDiameter; } 
            set {
                DBCCond.Require(!(value < 0), "diagonalDiameter must be valid");
                m_diagonalDiameter = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the height of the nut.
         * </summary>
         */
        public double height 
        { 
            get { return m_height; } 
            set {
                DBCCond.Require(!(value < 0), "height must be valid");
                m_height = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the nut index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
