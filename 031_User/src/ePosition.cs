namespace User
{
	/// <summary>
	/// Global definition of ePosition
	/// </summary>
	public enum ePosition
	{
		Other			= 0,
		/// <summary>
		/// Corners run clockwise from top-left; zero, Other, is the default.
		/// </summary>
		NW				= 1,
		NE				= 2,
		SE				= 3,
		SW				= 4
	}
}
