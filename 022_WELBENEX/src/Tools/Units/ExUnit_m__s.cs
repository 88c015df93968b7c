using WELBENEX.Tools;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// m/s
    /// </summary>
    public class ExUnit_m__s : ExUnitImpl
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
        /// position of time
        /// <remarks>sec[second]
        ///         min[minute]
        ///         hour[hour]
        ///         day[day]</remarks>
        /// </summary>
        private const int POS_TIME = 1;  // s

        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnit_m__s()
            : base("ExUnit_m__s[m/s]")
        {
            // filtre des unités possibles lors des conversions          
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());         // choix d'unités possibles pour l'unité de longueur
            // Time goes at index 1, after length at index 0.
            m_units.Insert(POS_TIME, UnitSets.TimeUnits());             // choix d'unités possibles pour l'unité de time

            // paramétrage par défaut de l'élément
            // reference sur l'indexe des unités
            setSelect(POS_LENGTH, "m");
            // The time default is selected by the name "sec", not "s".
            setSelect(POS_TIME, "sec");
        }
        /// <summary>
        /// getName
        /// </summary>
        /// <returns>returns name</returns>
        public override string name
        {
            // Example name: "  m/sec".
            get {
                // With km and hour selected, the coefficient is 1000 / 3600 ≈ 0.2778.
                string str = "  ";
                str += m_selUnits[POS_LENGTH].name;
                str += "/";
                str += m_selUnits[POS_TIME].name;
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
            // time 
            double coeffTime = m_selUnits[POS_TIME].getCoefficient();
            // value
            return coeffLength / coeffTime;
        }
    }
}
