namespace WELBENEX.Geometry
{
	/// <summary>
	/// Pomocna trieda obsahujuca niektore dolezite konstanty
	/// </summary>
	public class MathConst
	{
        /// <summary>
        /// cislo zero pre double hodnoty
        /// </summary>
        public const double DOUBLE_ZERO = 0.000000001;
        /// <summary>
        /// doubli number zero tolerence
        /// </summary>
		public const double DOUBLE_ZERO_TOLERANCE = 0.00001;
	    /// <summary>
	    /// The num zero intersection.
	    /// </summary>
	    public const double NUM_ZERO_INTERSECTION = 0.00000001;
	}
}
