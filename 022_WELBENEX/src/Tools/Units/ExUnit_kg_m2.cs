using WELBENEX.Tools;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// kgm2
    /// </summary>
    public class ExUnit_kg_m2 : ExUnitImpl
    {
        // référence des unitées

        /// <summary>
        /// position of kg
        /// <remarks>kg [kilogramme]
        ///         t  [Tonne]</remarks>
        /// </summary>
        private const int POS_MASS = 0; // kg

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
        public ExUnit_kg_m2()
            : base("ExUnit_kg_m2[kgm^2]")
        {
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_MASS, UnitSets.MassUnits());                // choix d'unités possibles pour l'unité de masse
            // Length goes at index 1, after mass at index 0.
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());            // choix d'unités possibles pour l'unité de longueur

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_MASS, "kg");
            // The defaults kg and m give a coefficient of 1.
            setSelect(POS_LENGTH, "m");
        }
        /// <summary>
        /// getName
        /// </summary>
        /// <returns>returns name</returns>
        public override string name
        {
            // This is a product unit, so no "/" is inserted. Example: "  kgm^2".
            get {
                // With t and cm selected, the coefficient is 1000 × 0.01² = 0.1.
                string str = "  ";
                str += m_selUnits[POS_MASS].name;
                str += m_selUnits[POS_LENGTH].name;
                str += "^2";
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
            // Mass
            double coeffMass = m_selUnits[POS_MASS].getCoefficient();
            // length 
            double coeffLength = m_selUnits[POS_LENGTH].getCoefficient();
            // value
            return coeffMass * (coeffLength * coeffLength);
        }
    }
}
