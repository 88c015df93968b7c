using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel bolts array.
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
    public class BoltsArray : DsEntity, IXmlIndex 
    {
        /*
         * Třída reprezentuje jedno pole šroubů příslušného průřezu nosníku. Atributy jsou následující:
         * - Name (the name of the bolt, when saving to local CGB file, this name specifies also name of the file)
         * - Beam (where is the bolt located)
         * - BoltAssembly (reference to existing bolt assembly)
         * - InternalBoltDistance (correspond to Internal bolt distance text box)
         * - ExternalBoltDistance (correspond to External bolt distance text box)
         * - Length (In TORTETRA.Steel there is display text Length of the bolt array at SBolt dialog but the result is only shown in IntBoltDistance dialog. This atribute is a result of the distance between the first and the last bolt in the pattern.)
         * - BoltPattern (correspond to the bolt pattern, reference to eBoltPattern enum)
         * - Reference (determines the reference of the rows, go to eReference enum for additional informations)
         * - one boolean property for each row of bolts (maximum of 51 for each bolt row) this property will determine, if the row is activated or deactivated (true corresponds to the activated row)
         * - one double proerpty for each bolt row (maximum of 51 rows), the property will specify the bolt lines in the beam cross section
         */
        /// <summary>
        /// Defines the values specifying bolt pattern.
        /// </summary>
        public enum BoltPattern : byte { TwoBoltsPerRow, FourBoltsPerRow }

        /// <summary>
        /// Defines the possible reference values for bolt row.
        /// </summary>
        public enum Reference : byte { BottomOfTheBeam, BottomOfTheEndPlate }

        // Bola by vhodnější definovat matici, ale tohle je co do implementace rychlejší.
        [Serializable]
        private struct BoltRow
        {
            /// <summary>
            /// A struct array is filled with default values, so every row starts inactive at
            /// location 0 until it is set.
            /// </summary>
            public bool   m_activeRow;
            public double m_location;
        }


        /// <summary>
        /// Valid row numbers are 0 to 50; every row accessor checks this range.
        /// </summary>
        private const int        MAX_BOLT_ROWS_COUNT = 51;
        private readonly string  m_name;
        private Beam             m_beam;
        private BoltAssembly     m_boltAssembly;
        private double           m_internalBoltDistance;
        private double           m_externalBoltDistance;
        private double           m_length;
        private BoltPattern      m_boltPattern;
        private Reference        m_reference;
        /// <summary>
        /// The array always has the full 51 entries and is never resized, whatever pattern is used.
        /// </summary>
        private BoltRow []       m_boltRows = new BoltRow[MAX_BOLT_ROWS_COUNT];
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int              m_xmlIndex = -1;
      

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltsArray"/> class.
        /// </summary>
        public BoltsArray(string _name, Beam _beam, BoltAssembly _boltAssembly, double _internalBoltDistance,
            double _externalBoltDistance, double _length) 
        {
            // Distances and length may be zero; negative values are rejected, while NaN passes the
            // !(x < 0) form.
            DBCCond.Require(_name != null, "Name must be valid");
            DBCCond.Require(_name.Length > 0, "Name must be valid");
            DBCCond.Require(_beam != null, "Beam must be valid");
            DBCCond.Require(_boltAssembly != null, "BoltAssembly must be valid");
            DBCCond.Require(!(_internalBoltDistance < 0), "internalBoltDistance must be positive");
            DBCCond.Require(!(_externalBoltDistance < 0), "externalBoltDistance must be positive");
            DBCCond.Require(!(_length < 0), "length must be positive");

            m_name                 = _name;
            m_beam                 = _beam;
            m_boltAssembly         = _boltAssembly;
            m_internalBoltDistance = _internalBoltDistance;
            m_externalBoltDistance = _externalBoltDistance;
            m_length               = _length;
        }

        #region Methods
        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the bolt row activeness.
        /// </summary>
        /// <param name="_rowNum">The bolt row number specifiyng the row.</param>
        /// <returns>Returns the bolt row activeness (true corresponds to the activated row)</returns>
        public bool isRowActive(int _rowNum)
        {
            // A row number outside 0 to 50 fails the precondition before the array is read, so no
            // raw index exception reaches the caller.
            DBCCond.Require(_rowNum >= 0 && _rowNum <  MAX_BOLT_ROWS_COUNT, "Out of dimension");
            return m_boltRows[_rowNum].m_activeRow;
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the bolt row location in the beam cross section.
        /// </summary>
        /// <param name="_rowNum">The bolt row number.</param>
        /// <returns>Returns the bolt row location in the beam cross section.</returns>
        public double getRowLocation(int _rowNum)
        { 
            // The range is checked before the array is read; a row never set reads as 0.
            DBCCond.Require(_rowNum >= 0 && _rowNum <  MAX_BOLT_ROWS_COUNT, "Out of dimension");
            return m_boltRows[_rowNum].m_location;
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Sets the bolt row activeness.
        /// </summary>
        /// <param name="_rowNum">The bolt row number specifiyng the row.</param>
        /// <param name="_value">The value to be set to the bolt row activeness (true corresponds to the activated row).</param>
        public void setRowActive(int _rowNum, bool _value)
        {
            // Setting a row active does not set its location; set the location as well, or it
            // stays at 0.
            DBCCond.Require(_rowNum >= 0 && _rowNum <  MAX_BOLT_ROWS_COUNT, "Out of dimension");
            m_boltRows[_rowNum].m_activeRow = _value;
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Sets the bolt row location in the beam cross section.
        /// </summary>
        /// <param name="_rowNum">The bolt row number.</param>
        /// <param name="_value">The bolt row location in the beam cross section.</param>
        public void getRowLocation(int _rowNum, double _value)
        {
            // The struct element is changed in place through the array index, so the stored row
            // really is updated.
            DBCCond.Require(_rowNum >= 0 && _rowNum <  MAX_BOLT_ROWS_COUNT, "Out of dimension");
            m_boltRows[_rowNum].m_location = _value;
        }
        #endregion

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the name of the bolt array.
         * </summary>
         */
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the beam where is the bolt located.
         * </summary>
         */
        public Beam beam 
        { 
            get { return m_beam; } 
            set { 
                DBCCond.Require(value != null, "Beam must be valid");
                m_beam = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt assembly.
         * </summary>
         */
        public BoltAssembly boltAssembly 
        { 
            get { return m_boltAssembly; } 
            set { 
                DBCCond.Require(value != null, "boltassembly must be valid");
                m_boltAssembly = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the internal bolt distance.
         * </summary>
         */
        public double internalBoltDistance 
        { 
            get { return m_internalBoltDistance; } 
            set {
                // Zero is accepted; only negative values are rejected.
                DBCCond.Require(!(value < 0), "internal bolt distance must be possitive");
                m_internalBoltDistance = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the external bolt distance.
         * </summary>
         */
        public double externalBoltDistance 
        {
            get { return m_externalBoltDistance; }
            set
            {
                DBCCond.Require(!(value < 0), "external bolt distance must be possitive");
                m_externalBoltDistance = value;
            }
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the length of the bolt array.
         * </summary>
         */
        public double length 
        { 
            get { return m_length; } 
            set { 
                DBCCond.Require(!(value < 0), "_length must be possitive");
                m_length = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt pattern.
         * </summary>
         */
        public BoltPattern boltPatter 
        { 
            // No check is made against the rows: both patterns use the same 51 rows.
            get { return m_boltPattern; } 
            set { m_boltPattern = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the reference.
         * </summary>
         */ 
        public Reference reference 
        { 
            get { return m_reference; } 
            set { m_reference = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the bolt array index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }

        #endregion
    }
}
