/*
 * Defines four licence levels with explicit integer values from 0 to 3.
 */
namespace Tortetra.ALRILIX.Framework.Protection
{
	public enum eLicence 
	{
		/// <summary>
		/// Zero is the default, so an unset eLicence reads as None.
		/// </summary>
		None = 0,
		Demo	= 1,
		Student = 2,
		Full	= 3
	}
}
