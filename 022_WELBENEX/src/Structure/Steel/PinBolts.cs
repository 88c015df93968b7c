using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural Pin with bolts of the joint in structural steel.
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
    public class PinBolts : DsEntity, IXmlIndex 
    {
        /*
         * Třída reprezentuje "fabricated product – pin and bolts." Obsahuje následující atributy: (více informací naleznete v reference manualu "Datainterchange_v3.0")
         * - Name (the name of this product, it is used only to identify this PinBolts object with a unique name in the backup)
         * - Beam (reference to detailed member on which this PinBolts is located)
         * - (For further informations about following atributes please see reference manual of TORTETRA.OpenInterface, only these ones are mentioned in table, that are not actualy needed for import into Tortetra.Steel, they are filled with some information, because they are contained in some examples and some functions are dependent on existance of them)
         * - MainBoltAssmbly
         * - MainY1
         * - MainY2
         * - MainX1
         * - MainX2
         * - MainNumOfRows
         * - MainNumOfColumns
         * - SecBoltAssmbly
         * - SecY1
         * - SecY2
         * - SecX1
         * - SecX2
         * - SecNumOfRows
         * - SecNumOfColumns
         */

        private string         m_name;
        /// <summary>
        /// Only the main group is filled by the constructor. The secondary assembly stays null and
        /// the secondary numbers stay 0 until they are set.
        /// </summary>
        private Beam           m_refMember;
        /// <summary>
        /// The constructor rejects a null main assembly, but the setter does not, so it can later
        /// become null.
        /// </summary>
        private BoltAssembly   m_mainBoltAssmbly;
        private double         m_mainY1;
        private double         m_mainY2;
        private double         m_mainX1;
        private double         m_mainX2;
        /// <summary>
        /// The row and column counts are not checked, so zero or negative counts are stored as
        /// given.
        /// </summary>
        private int            m_mainNumOfRows;
        private int            m_mainNumOfColumns;
        private BoltAssembly   m_secBoltAssmbly;
        private double         m_secY1;
        private double         m_secY2;
        private double         m_secX1;
        private double         m_secX2;
        private int            m_secNumOfRows;
        private int            m_secNumOfColumns;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int            m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="PinBolts"/> class.
        /// </summary>
        public PinBolts(string _name, Beam _beam, BoltAssembly _boltAssembly, double _y1, double _y2, double _x1, double _x2,
            int _rows, int _columns) 
        {
            // Coordinates and counts are accepted without checks; only the name, beam and main
            // assembly are guarded.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_boltAssembly != null, "boltAssembly must be valid");

            m_name              = _name;
            m_refMember         = _beam;
            m_mainBoltAssmbly   = _boltAssembly;
            m_mainY1            = _y1;
            m_mainY2            = _y2;
            m_mainX1            = _x1;
            m_mainX2            = _x2;
            // Rows and columns are kept separately; the bolt count, for example 3 rows × 2 columns
            // = 6, is never stored.
            m_mainNumOfRows     = _rows;
            m_mainNumOfColumns  = _columns;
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
         * Gets or sets the main bolt assembly.
         * </summary>
         */
        public BoltAssembly mainBoltAssembly { get { return m_mainBoltAssmbly; } set { m_mainBoltAssmbly = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main Y1.
         * </summary>
         */
        public double mainY1 { get { return m_mainY1; } set { m_mainY1 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main Y2.
         * </summary>
         */
        public double mainY2 { get { return m_mainY2; } set { m_mainY2 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main X1.
         * </summary>
         */ 
        public double mainX1 { get { return m_mainX1; } set { m_mainX1 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main X2.
         * </summary>
         */ 
        public double mainX2 { get { return m_mainX2; } set { m_mainX2 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main number of rows.
         * </summary>
         */ 
        public int mainNumberOfRows { get { return m_mainNumOfRows; } set { m_mainNumOfRows = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the main number of columns. 
         * </summary>
         */
        public int mainNumberOfColumns { get { return m_mainNumOfColumns; } set { m_mainNumOfColumns = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary bolt assembly.
         * </summary>
         */
        public BoltAssembly secBoltAssembly { get { return m_secBoltAssmbly; } set { m_secBoltAssmbly = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary Y1. 
         * </summary>
         */
        public double secY1 { get { return m_secY1; } set { m_secY1 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary Y2.
         * </summary>
         */
        public double secY2 { get { return m_secY2; } set { m_secY2 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary X1.
         * </summary>
         */ 
        public double secX1 { get { return m_secX1; } set { m_secX1 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary X2.
         * </summary>
         */ 
        public double secX2 { get { return m_secX2; } set { m_secX2 = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary number of rows.
         * </summary>
         */ 
        public int secNumberOfRows { get { return m_secNumOfRows; } set { m_secNumOfRows = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the secondary number of columns.
         * </summary>
         */
        public int secNumberOfColumns { get { return m_secNumOfColumns; } set { m_secNumOfColumns = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the pin bolt index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
