using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel bolts.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-10
     * </remarks>
     */

    [Serializable]
    public class Bolt : DsEntity, IXmlIndex
    {
        /// <summary>
        /// The name is readonly and has no setter, so a bolt keeps the name it was built with; the
        /// constructor rejects null and empty names.
        /// </summary>
        private readonly string   m_name;          // e.g. M10 etc.
        private double            m_diameter;      // d – nominal diameter of the bolt   
        private double            m_boreHole;      // do – nominal diameter of the hole required
        private double            m_boltKeyDiameter; // dW – bolt key diameter (referral value), dW ≅ 2d (ECCS N°44)
        private double            m_headDiameter;  // Hlavy - průměr hlavy šroubu
        private double            m_headHeight;    // Vlavy - výška hlavy šroubu
        private double            m_diagonalHeadDiameter; // Diagonální průměr dlavy
        private double            m_grossCrossSectionArea; // A - Plocha výrobce
        private double            m_tensileStressArea; // As - Plocha čepu
        /// <summary>
        /// -1 marks a bolt that has not yet been given an index; callers set it through the index
        /// property.
        /// </summary>
        private int               m_xmlIndex = -1;

        /// <summary>
        /// Every dimension and area must be zero or more; zero passes, and NaN passes too because
        /// NaN &lt; 0 is false.
        /// </summary>
        public Bolt( string _name, double _diameter, double _headHeight, double _boreHole, double _boltKeyDiameter,
            double _headDiameter, double _diagonaleHeadDiameter, double _grossCrossSectionArea, 
            double _tensileStressArea)
        {
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            // The checks are written as !(x < 0) rather than x >= 0, so NaN is let through here
            // while negative values are rejected.
            DBCCond.Require(!(_diameter < 0), "diameter must be valid");
            DBCCond.Require(!(_headHeight < 0), "headHeight must be valid");
            DBCCond.Require(!(_boreHole < 0), "boreHole must be valid");
            DBCCond.Require(!(_boltKeyDiameter < 0), "boltKeyDiameter must be valid");
            DBCCond.Require(!(_headDiameter < 0), "headDiameter must be valid");
            DBCCond.Require(!(_diagonaleHeadDiameter < 0), "diagonaleHeadDiameter must be valid");
            DBCCond.Require(!(_grossCrossSectionArea < 0), "grossCrossSectionArea must be valid");
            DBCCond.Require(!(_tensileStressArea < 0), "tensileStressArea must be valid");

            // Fields are assigned only after all preconditions pass, so a failed check leaves no
            // partly built bolt.
            m_name                  = _name;
            m_diameter              = _diameter;
            m_headHeight            = _headHeight;
            m_boreHole              = _boreHole;
            m_boltKeyDiameter       = _boltKeyDiameter;
            m_headDiameter          = _headDiameter;
            m_diagonalHeadDiameter  = _diagonaleHeadDiameter;
            m_grossCrossSectionArea = _grossCrossSectionArea;
            m_tensileStressArea     = _tensileStressArea;
        }


        #region properties
        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the name of the bolt.
        /// </summary>
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the bore hole of the bolt.
        /// </summary>
        public double boreHole { get { return m_boreHole; } set { m_boreHole = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the bolt key diameter of the bolt.
        /// </summary>
        public double boltKeyDiameter { get { return m_boltKeyDiameter; } set { m_boltKeyDiameter = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the head diameter of the bolt.
        /// </summary>
        public double headDiameter { get { return m_headDiameter; } set { m_headDiameter = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the diagonal head diameter of the bolt.
        /// </summary>
        public double diagonalHeadDiameter { get { return m_diagonalHeadDiameter; } set { m_diagonalHeadDiameter = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the gross cross section area of the bolt.
        /// </summary>
        public double grossCrossSectionArea { get { return m_grossCrossSectionArea; } set { m_grossCrossSectionArea = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the tensile stress area of the bolt.
        /// </summary>
        public double tensileStressArea { get { return m_tensileStressArea; } set { m_tensileStressArea = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the diameter of the bolt.
        /// </summary>
        public double diameter { get { return m_diameter; } set { m_diameter = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the height of the bolt head.
        /// </summary>
        public double headHeight { get { return m_headHeight; } set { m_headHeight = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the bolt index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
