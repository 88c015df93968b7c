namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// mim 10-6
    /// </summary>
    public class Unit_mim : UnitImpl
    {
        /// <summary>
        /// mim
        /// </summary>
        public const string UNIT_STR = "mim";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_mim()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() { return 0.000001; }
    }
}
