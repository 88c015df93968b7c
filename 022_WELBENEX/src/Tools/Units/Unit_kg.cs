using WELBENEX.Tools;
using WELBENEX.Tools.DBC;


namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kilogarmm.
	/// </summary>
    public class Unit_kg : UnitImpl
	{
		/// <summary>kg</summary>
        public const string UNIT_STR = "kg";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kg()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0; }
	}
}
