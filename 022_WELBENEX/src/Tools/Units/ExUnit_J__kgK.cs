using WELBENEX.Tools;
using WELBENEX.Tools.Units;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// J/kgK
    /// </summary>
    public class ExUnit_J__kgK : ExUnitImpl
    {
        // référence des unitées

        /// <summary>
        /// position of J
        /// <remarks>J [Joule]
        ///         kJ [kilo Joule]
        ///         MJ [Mega Joule]</remarks>
        /// </summary>
        private const int POS_HEAT = 0; // J

        /// <summary>
        /// position of kg
        /// <remarks>kg [kilogramme]
        ///         t  [Tonne]</remarks>
        /// </summary>
        private const int POS_MASS = 1; // kg

        /// <summary>
        /// position of K
        /// <remarks>K [Kelvin]</remarks>
        /// </summary>
        private const int POS_TEMPERATURE = 2; // K

        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnit_J__kgK()
            : base("ExUnit_J__kgK[J/kgK]")
		{
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_HEAT, UnitSets.HeatUnits());                // choix d'unités possibles pour l'unité de chaleur
            // The inserts must run in ascending POS order, because List.Insert needs each index to
            // be no greater than Count.
            m_units.Insert(POS_MASS, UnitSets.MassUnits());                // choix d'unités possibles pour l'unité de masse
            // Temperature sits at index 2, after heat and mass.
            m_units.Insert(POS_TEMPERATURE, UnitSets.TemperatureUnits());  // choix d'unités possibles pour l'unité de temperature

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_HEAT, "J");
            // Selections are made in the same ascending order, which keeps m_selUnits aligned with
            // the POS constants.
            setSelect(POS_MASS, "kg");
            // The defaults J, kg and K give a coefficient of 1 / (1 × 1) = 1.
            setSelect(POS_TEMPERATURE, "K");
		}
        /// <summary>
        /// getName
        /// </summary>
        /// <returns>returns name</returns>
        public override string name
        {
            // The name begins with two spaces, and the mass and temperature names are joined with
            // no separator.
            get {
                // Example with the defaults: "  J/kgK".
                string str = "  ";
                str += m_selUnits[POS_HEAT].name;
                str += "/";
                str += m_selUnits[POS_MASS].name;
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
            // Heat
            double coeffHeat = m_selUnits[POS_HEAT].getCoefficient();
            // Mass
            double coeffMass = m_selUnits[POS_MASS].getCoefficient();
            // Temp
            double coeffTemp = m_selUnits[POS_TEMPERATURE].getCoefficient();
            // value
            return coeffHeat / (coeffMass * coeffTemp);
        }
    }
}
