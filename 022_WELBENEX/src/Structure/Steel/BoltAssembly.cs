using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel bolts assembly.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * - ESDEP Worked Example 1<br/>
     * - ESDEP Lecture 19<br/>
     * - ESDEP Lecture 17<br/>
     * - AISC Bolt table<br/>
     * </remarks>
     */

    [Serializable]
    public class BoltAssembly : DsEntity, IXmlIndex 
    {
        /*
         * Klasa reprezentující sestavu šroubu s maticí a podložkou. Obsahuje následující atributy:
         * - Name (the name of the bolt, when saving to local CGB file, this name specifies also name of the file)
         * - Bolt (model of the bolt E.g.: M10)
         * - Nut (model of the nut E.g.: M10)
         * - Washer (model of the washer E.g.: M10)
         * - WasherAtNut (correspond to "Washer at nut")
         * - WasherAtHead (correspond to "Washer at bolt head")
         * - NutGrade (correspond to 'Nut grade' in the combo box), try to avoid float point comparisons due to potential rounding errors - use only enum type or int
         * - BoltGrade (correspond to 'Bolt grade' in the combo box), try to avoid float point comparisons due to potential rounding errors - use only enum type or int
         * - UltimateTensileStrength (correspond to ultimateTensileStrength_calcInput)
         * - Type (determines if this will be normal or prestressed bolt (correspond to the 'Type' combo box))
         * - LengthType (determines the length type (or how is string calculated), this attribute correspond to the 'Bolt length is a combobox')
         * - StandardLength (standard length of the bolt, correspond to 'Standard length')
         * - GripLimitLow (correspond to 'Grip Limit')
         * - GripLimitUp (correspond to 'Grip Limit')
         * - Delta (correspond to 'Grip')
         * 
         */
        private readonly string         m_name;
        /// <summary>
        /// The bolt is not set by the constructor, so it stays null until the bolt property is
        /// assigned; its setter rejects null.
        /// </summary>
        private Bolt                    m_bolt;
        private Washer                  m_washer;
        private Nut                     m_nut;
        /// <summary>
        /// Rule kept by the constructor and the setters: if either washer flag is true, m_washer
        /// must not be null.
        /// </summary>
        private bool                    m_washerAtNut;
        private bool                    m_washerAtHead;
        /// <summary>
        /// The grades are kept as enums rather than numeric values, so comparisons never depend on
        /// floating point rounding.
        /// </summary>
        private NutGrade                m_nutGrade;
        private BoltGrade               m_boltGrade;
        private double                  m_ultimateTensileStrength;
        private BoltType                m_type;
        private BoltLengthType          m_lengthType;
        private BoltStandardLength      m_standartLength;
        private double                  m_gripLimitLow;
        private double                  m_gripLimitUp;
        private double                  m_delta;
     
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int                     m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltAssembly"/> class.
        /// </summary>
        /// <param name="_name">The name of the bolt assembly.</param>
        /// <param name="_nut">The model of the nut E.g.: M10</param>
        /// <param name="_washer">The model of the washer E.g.: M10</param>
        /// <param name="_washerAtNut">Correspond to "Washer at nut".</param>
        /// <param name="_washerAtHead">Correspond to "Washer at nut bolt head".</param>
        public BoltAssembly(string _name, Nut _nut, Washer _washer, bool _washerAtNut, bool _washerAtHead)
        {
            // The nut is required, but the washer is required only when a washer flag is set, so
            // an assembly with no washers may pass a null washer.
            DBCCond.Require(_name != null, "Name must be valid");
            DBCCond.Require(_name.Length > 0, "Name must be valid");
            DBCCond.Require(_nut != null, "Nut must be valid");
            // Example: washerAtNut = false and washerAtHead = false with a null washer passes;
            // either flag true with a null washer fails.
            DBCCond.Require((!(_washerAtNut || _washerAtHead) || _washer != null), "Washr must be valid");

            m_name       = _name;
            m_nut        = _nut;
            m_washer     = _washer;
            m_washerAtNut  = _washerAtNut;
            m_washerAtHead = _washerAtHead;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the name of the bolts assembly.
         * </summary>
         */
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt.
         * </summary>
         */
        public Bolt bolt
        {
            get { return m_bolt; }
            set 
            { 
                DBCCond.Require(value != null, "Bolt must be valid");
                m_bolt = value;
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the washer.
         * </summary>
         */
        public Washer washer
        {
            get { return m_washer; }
            set 
            {
                // The washer may be cleared to null only while both washer flags are false; clear
                // the flags first and then the washer.
                DBCCond.Require(!(m_washerAtNut || m_washerAtHead) || value != null, "Washer must be valid");
                m_washer = value;
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the nut.
         * </summary>
         */
        public Nut nut
        {
            get { return m_nut; }
            set { 
                DBCCond.Require(value != null, "Nut must be valid");
                m_nut = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the flag "Washer at nut".
         * </summary>
         */
        public bool washerAtNut
        {
            get { return m_washerAtNut; }
            set { 
                // Setting this flag to true needs a washer already assigned, so assign the washer
                // before turning the flag on. Setting it to false is always allowed.
                DBCCond.Require(!value || m_washer != null, "Washer must be set");
                m_washerAtNut = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the flag "Washer at nut bolt head".
         * </summary>
         */
        public bool washerAtHead
        {
            get { return m_washerAtHead; }
            set { 
                // Same order rule as washerAtNut: assign the washer first, then set the flag to
                // true.
                DBCCond.Require(!value || m_washer != null, "Washer must be set");
                m_washerAtHead = value; 
            } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the nutGrade. 
         * </summary>
         */
        public NutGrade nutGrade
        {
            get { return m_nutGrade; }
            set { m_nutGrade = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the boltGrade.
         * </summary>
         */
        public BoltGrade boltGrade
        {
            get { return m_boltGrade; }
            set { m_boltGrade = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the ultimate Tensile Strength.
         * </summary>
         */
        public double ultimateTensileStrength
        {
            // Not checked here; any value, including a negative one or NaN, is stored as given.
            get { return m_ultimateTensileStrength; }
            set { m_ultimateTensileStrength = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt type.
         * </summary>
         */
        public BoltType boltType
        {
            get { return m_type; }
            set { m_type = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt length type.
         * </summary>
         */
        public BoltLengthType lengthType
        {
            get { return m_lengthType; }
            set { m_lengthType = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the bolt standardLength.
         * </summary>
         */
        public BoltStandardLength standardLength
        {
            get { return m_standartLength; }
            set { m_standartLength = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the gripLimitLow.
         * </summary>
         */
        public double gripLimitLow
        {
            // The lower and upper grip limits are not checked against each other, so low may end
            // up above up.
            get { return m_gripLimitLow; }
            set { m_gripLimitLow = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the gripLimitUp.
         * </summary>
         */
        public double gripLimitUp
        {
            get { return m_gripLimitUp; }
            set { m_gripLimitUp = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the delta.
         * </summary>
         */
        public double delta
        {
            get { return m_delta; }
            set { m_delta = value; } 
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the bolt assembly index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Specifies the nut grades.
        /// </summary>
        public enum NutGrade : byte { NG_4, NG_5, NG_6, NG_8, NG_9, NG_10, NG_12, NG_A563 }
    
        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Specifies the bolt grades.
        /// </summary>
        public enum BoltGrade : byte { BG_46, BG_48, BG_56, BG_58, BG_68, BG_88, BG_A307, BG_A325, BG_A490 }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Specifies the bolt type.
        /// </summary>
        public enum BoltType : byte { Normal, Prestressed }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Specifies the bolt length type.
        /// </summary>
        public enum BoltLengthType : byte { Standard_length, Grip_plus_Delta }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Specifies the bolt standard length.
        /// </summary>
        public enum BoltStandardLength : int 
        { 
            /// <summary>
            /// The members have the default values 0, 1, 2 and so on, so the underlying int is a
            /// position in this list, not a length. L_30 is 0 and L_200 is 34. Convert a member to
            /// a length through its name, not through its value, and add new lengths only at the
            /// end so stored values keep their meaning.
            /// </summary>
            L_30, L_35, L_40, L_45, L_50, L_55, L_60, L_65, L_70, L_75, L_80, L_85, L_90, L_95, L_100, L_105, L_110, L_115, L_120,
            L_125, L_130, L_135, L_140, L_145, L_150, L_155, L_160, L_165, L_170, L_175, L_180, L_185, L_190, L_195, L_200
        }
        #endregion
    }
}
