using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure.Steel
{
    /**
     * <summary>
     * Structural steel haunch of the steel structure.
     * </summary>
     * 
     * <remarks>
     * <b>Reference:</b><br/>
     * - CSN EN 1993-1-8<br/>
     * </remarks>
     */

    [Serializable]
    public class SteelHaunch : DsEntity, IXmlIndex 
    {
        /*
         * This class represents the "Steel Haunch" object.
         * It has following attributes: 
         * - Name (The name of the steel haunch object)
         * - Beam (reference to detailing member on which this Steel Haunch is located)
         * - Xml:id (for example "id = “SteelHaunch_1”")
         */
        private readonly string     m_name;
        /// <summary>
        /// The beam can never be null: both the constructor and the setter reject it.
        /// </summary>
        private Beam      m_refMember;
        /// <summary>
        /// -1 means no index has been given yet.
        /// </summary>
        private int       m_xmlIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SteelHaunch"/> class.
        /// </summary>
        public SteelHaunch(string _name, Beam _beam) 
        {
            // The name is readonly, so it is checked only here and cannot change afterwards.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");

            m_name      = _name;
            m_refMember = _beam;
        }

        #region properties
        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets the name of the steel haunch.
         * </summary>
         */
        public string name { get { return m_name; } }

        //----------------------------------------------------------------------------------------------
        /** <summary>
         * Gets or sets the beam.
         * </summary>
         */
        public Beam beam { get { return m_refMember; } set { 
            DBCCond.Require(value != null, "beam must be valid");
            m_refMember = value; } }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the steel haunch index.
        /// </summary>
        public int index { get { return m_xmlIndex; } set { m_xmlIndex = value; } }
        #endregion
    }
}
