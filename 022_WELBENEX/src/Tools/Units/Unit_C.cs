namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// C
    /// </summary>
    public class Unit_C : UnitImpl
    {
        /// <summary>C</summary>
        public const string UNIT_STR = "C";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_C()
            : base(UNIT_STR)
        {
            
        }
        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() { return -273.15; }
        /// <summary>
        /// convertit la valeur de l'unité par défaut vers l'unité utilisateur
        /// </summary>
        public override double convDef2User(double _value) { return _value + getCoefficient(); }
        /// <summary>
        /// Converts a value from the user unit to the default unit
        /// </summary>
        /// <param name="_value">Value to convert</param>
        /// <returns>Converted value</returns>
        public override double convUser2Def(double _value) { return _value - getCoefficient(); }
    }
}
