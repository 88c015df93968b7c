using WELBENEX.Tools;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// m/mK
    /// </summary>
    public class ExUnit_m__mK : ExUnitImpl
    {
        // référence des unitées
        /// <summary>
        /// position of numerator unit
        /// <remarks>m  [metre]
        ///         km [kilo metre]
        ///         cm [centimetre]
        ///         mm [millimetre]
        ///         mim[micrometre]
        ///         inch[inch]
        ///         ft [foot]</remarks>
        /// </summary>
        private const int POS_LENGTH_UP = 0; // m

        /// <summary>
        /// position of denominator unit
        /// <remarks>m  [metre]
        ///         km [kilo metre]
        ///         cm [centimetre]
        ///         mm [millimetre]
        ///         mim[micrometre]
        ///         inch[inch]
        ///         ft [foot]</remarks>
        /// </summary>
        private const int POS_LENGTH_DOWN = 1; // m

        /// <summary>
        /// position of temperature
        /// <remarks>K [kelvin]</remarks>
        /// </summary>
        private const int POS_TEMPERATURE = 2; // K

        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnit_m__mK()
            : base("ExUnit_m__mK[m/mK]")
		{
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_LENGTH_UP, UnitSets.LenghtUnits());            // choix d'unités possibles pour l'unité de longueur
            // Two length dimensions are followed by temperature, in ascending index order.
            m_units.Insert(POS_LENGTH_DOWN, UnitSets.LenghtUnits());            // choix d'unités possibles pour l'unité de longueur
            // Temperature goes at index 2.
            m_units.Insert(POS_TEMPERATURE, UnitSets.TemperatureUnits());  // choix d'unités possibles pour l'unité de temperature

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_LENGTH_UP, "m");
            // The selection order matches the insert order.
            setSelect(POS_LENGTH_DOWN, "m");
            // The defaults m, m and K give a coefficient of 1.
            setSelect(POS_TEMPERATURE, "K");

		}

        /// <summary>
        /// getName
        /// </summary>
        /// <returns>returns name</returns>
        public override string name
        {
            // The denominator length and temperature are joined with no separator.
            get {
                // Example: "  m/mK". With mm over m and K, the coefficient is 1e-3 / (1 × 1) =
                // 1e-3.
                string str = "  ";
                str += m_selUnits[POS_LENGTH_UP].name;
                str += "/";
                str += m_selUnits[POS_LENGTH_DOWN].name;
                str += m_selUnits[POS_TEMPERATURE].name;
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
            // up length
            double coeffUpLength = m_selUnits[POS_LENGTH_UP].getCoefficient();
            // down length 
            double coeffDownLength = m_selUnits[POS_LENGTH_DOWN].getCoefficient();
            // temperature
            double coeffTemperature = m_selUnits[POS_TEMPERATURE].getCoefficient();
            // value
            return coeffUpLength / ( coeffDownLength * coeffTemperature );
        }
    }
}
