/*
 * Numbers the kinds of picture data. Zero is Unknown, so a default value reads as Unknown.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum PictureType
	{
		Unknown			= 0,
		SVGFile			= 1,
		ImageFile		= 2,
		Polyeder		= 3,
		Primitive2D		= 4,
		ReinfPosition	= 5,
		IFCGeometry		= 6,
		CSGTreeGeometry	= 7,
	}
}
