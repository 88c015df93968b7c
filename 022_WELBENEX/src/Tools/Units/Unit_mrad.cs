namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// mrad
    /// </summary>
    public class Unit_mrad : UnitImpl
    {
        /// <summary>mrad</summary>
        public const string UNIT_STR = "mrad";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_mrad()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1E-3; }
    }
}
