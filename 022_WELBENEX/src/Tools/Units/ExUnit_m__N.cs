using WELBENEX.Tools;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// m/N
    /// </summary>
    public class ExUnit_m__N : ExUnitImpl
    {
        // référence des unitées

        /// <summary>
        /// position of length
        /// <remarks>m  [metre]
        ///         km [kilo metre]
        ///         cm [centimetre]
        ///         mm [millimetre]
        ///         mim[micrometre]
        ///         inch[inch]
        ///         ft [foot]</remarks>
        /// </summary>
        private const int POS_LENGTH = 0; // m

        /// <summary>
        /// position of force
        /// <remarks>N [Newton]
        ///         daN[decaNewton]
        ///         kN [kiloNewton]
        ///         tonf[Ton force]
        ///         MN [megaNewton]
        ///         kip[Kip]
        ///         kgf[Kil gramme force]
        ///         lbf[Pound force]</remarks>
        /// </summary>
        private const int POS_FORCE = 1;  // N

        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnit_m__N()
            : base("ExUnit_m__N[m/N]")
        {
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());            // choix d'unités possibles pour l'unité de longueur
            // Force goes at index 1, after length at index 0.
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());                // choix d'unités possibles pour l'unité de force

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_LENGTH, "m");
            // The defaults m and N give a coefficient of 1.
            setSelect(POS_FORCE, "N");
        }

        /// <summary>
        /// getName
        /// </summary>
        /// <returns>Returns name</returns>
        public override string name
        {
            // Example name: "  m/N".
            get {
                // With mm and kN selected, the coefficient is 1e-3 / 1000 = 1e-6.
                string str = "  ";
                str += m_selUnits[POS_LENGTH].name;
                str += "/";
                str += m_selUnits[POS_FORCE].name;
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
            // length
            double coeffLength = m_selUnits[POS_LENGTH].getCoefficient();
            // force 
            double coeffForce = m_selUnits[POS_FORCE].getCoefficient();
            // value
            return coeffLength / coeffForce;
        }
    }
}
