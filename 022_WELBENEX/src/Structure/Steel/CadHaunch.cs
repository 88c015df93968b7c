using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural haunch of the steel structure.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * </remarks>
     */

    [Serializable]
    public class CadHaunch : DsEntity, IXmlIndex 
    {
        /*
         * Třída reprezentuje fabricated product Cad Haunch Obsahuje následující atributy:
         * - Name (The name of the steel haunch object)
         * - Type (Specifies the type of this object, please see eCadHaunchType for more informations)
         * - InputType (This atribute is not mentioned in the section 12.47 in Main data interchange file v3.0 documentation, but it means the option that is selected in the combo box top right in the Cad Haunch tab in Detail popup dialog. This atribute is required for specifying the CAD haunch and if it has attribute inputType_Height_Angle (please see eCadHaunchInputType for more informations) the Angle attribute has to be set. If it has attribute Height_Length the Length attribut has to be set.)
         * - Beam (Reference to valid beam)
         * - Xml:id (id = “CadHaunch_1”)
         * - CrossSection (Reference to valid Cross Section). This atribute is not mentioned in the section 12.47 in Main data interchange file v3.0 documentation, but it is required for calculation
         * - Height (Height of the haunch)
         * - Thickness (Thickness of the haunch)
         * - Flange (Only used for WITH_FLANGE haunch type, specifies the flange)
         * - FlangeWidth (Only used for WITH_FLANGE haunch type, specifies the flange width)
         */
        private string   m_name;
        /// <summary>
        /// InputType decides which value goes with the height: Height_Angle uses angle and
        /// Height_Length uses length. The other value is kept but not used for that choice.
        /// </summary>
        private InputType      m_inputType;
        private Beam           m_refMember;      
        /// <summary>
        /// The cross section is not set by the constructor and may stay null; the setter does not
        /// check it either.
        /// </summary>
        private CrossSection   m_css;
        private double         m_height;
        private double         m_thickness;
        private double         m_length;
        private double         m_angle;
        private double         m_flange;
        private double         m_flangeWidth;
        /// <summary>
        /// Plate is only a field default; the constructor always overwrites it with the given type.
        /// </summary>
        private CadHaunchType  m_type = CadHaunchType.Plate;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int            m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CadHaunch"/> class.
        /// </summary>
        public CadHaunch(string _name, Beam _beam, CadHaunchType _type, InputType _inputType)
        {
            // Only the name and beam are checked. The dimensions start at 0 and none of the
            // setters check them.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");

            // After construction the type cannot change, because the type property has no setter.
            m_name       = _name;
            m_refMember  = _beam;
            m_type       = _type;
            m_inputType  = _inputType;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the name of the cad haunch.
         * </summary>
         */
        public string name { get { return m_name; } set { m_name = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the type of the cad haunch.
         * </summary>
         */
        public CadHaunchType type { get { return m_type; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the type of the input.
         * </summary>
         */
        public InputType inputType { get { return m_inputType; } set { m_inputType = value; } }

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
         * Gets or sets the height.
         * </summary>
         */
        public double height { get { return m_height; } set { m_height = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the thickness.
         * </summary>
         */
        public double thickness { get { return m_thickness; } set { m_thickness = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the length.
         * </summary>
         */
        public double length { get { return m_length; } set { m_length = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the angle.
         * </summary>
         */
        public double angle { get { return m_angle; } set { m_angle = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the flange.
         * </summary>
         */
        public double flange { get { return m_flange; } set { m_flange = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the width of the flange.
         * </summary>
         */
        public double flangeWidth { get { return m_flangeWidth; } set { m_flangeWidth = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the cad haunch index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Describes the possible cad haunch types.
         * </summary>
         */
        public enum CadHaunchType : byte { Member_select, Plate, With_Flange }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Describes the possible cad haunch inputs types.
         * </summary>
         */
        public enum InputType : byte { Height_Angle, Height_Length }

        #endregion
    }
}
