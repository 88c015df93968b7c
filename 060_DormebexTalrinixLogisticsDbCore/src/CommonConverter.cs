/*
 * Two enums that select how PRU values are replaced, one for elements and one for product types.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum ElementPRUCalculationMode
	{
		eReplaceZero,
		eReplaceAll,
		eNoReplace,
	}
	
	public enum ProductTypePRUCalculationMode
	{
		eReplaceAll,
		eReplaceLess,
	}
}
