using WELBENEX.Tools;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// l/m3
    /// </summary>
    public class ExUnit_l__m3 : ExUnitImpl
    {
        // référence des unitées

        /// <summary>
        /// position of l
        /// <remarks>l [litre]
        ///         dl[decilitre]
        ///         cl[centilitre]
        ///         ml[millilitre]
        ///         hl[hectolitre]</remarks>
        /// </summary>
        private const int POS_CAPACITY = 0; // l

        /// <summary>
        /// position of m
        /// <remarks>m  [metre]
        ///         km [kilo metre]
        ///         cm [centimetre]
        ///         mm [millimetre]
        ///         mim[micrometre]
        ///         inch[inch]
        ///         ft [foot]</remarks>
        /// </summary>
        private const int POS_LENGTH = 1; // m

        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnit_l__m3()
            : base("ExUnit_l__m3[l/m^3]")
        {
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_CAPACITY, UnitSets.CapacityUnits());                // choix d'unités possibles pour l'unité de capacité
            // Capacity goes at index 0 and length at index 1.
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());            // choix d'unités possibles pour l'unité de longueur

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_CAPACITY, "l");
            // The defaults l and m give a coefficient of 1 / 1 = 1, since the litre factor is 1.
            setSelect(POS_LENGTH, "m");
        }
        /// <summary>
        /// getName
        /// </summary>
        /// <returns>returns name</returns>
        public override string name
        {
            // Example name: "  l/m^3".
            get {
                // With ml and cm selected, the coefficient is 0.001 / 0.01³ = 1000.
                string str = "  ";
                str += m_selUnits[POS_CAPACITY].name;
                str += "/";
                str += m_selUnits[POS_LENGTH].name;
                str += "^3";
                return str;
            }
        }
        /// <summary>
        /// Converts a value from the default unit to the user unit
        /// </summary>
        /// <param name="_value">Value to convert</param>
        /// <returns>Converted value</returns>
        public override double convDef2User(double _value) { return base.convDef2User(_value); }
        /// <summary>
        /// Converts a value from the user unit to the default unit
        /// </summary>
        /// <param name="_value">Value to convert</param>
        /// <returns>Converted value</returns>
        public override double convUser2Def(double _value) { return base.convUser2Def(_value); }
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        /// <returns>Coefficient</returns>
        public override double getCoefficient() {
            // Capacity
            double coeffMass = m_selUnits[POS_CAPACITY].getCoefficient();
            // length 
            double coeffLength = m_selUnits[POS_LENGTH].getCoefficient();
            // value
            return coeffMass / (coeffLength * coeffLength * coeffLength);
        }
    }
}
