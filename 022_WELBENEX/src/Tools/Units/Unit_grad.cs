namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// grad
	/// </summary>
    public class Unit_grad : UnitImpl
	{
		/// <summary>grad</summary>
        public const string UNIT_STR = "grad";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_grad()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return System.Math.PI / 200.0; }
	}
}
