namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// g
    /// </summary>
    public class Unit_g : UnitImpl
    {

        /// <summary>g</summary>
        public const string UNIT_STR = "g";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_g()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1E-3; }
    }
}
