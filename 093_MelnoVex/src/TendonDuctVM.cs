/*
 * Describes a circular tendon duct by centre and diameter, owned by a component and created
 * without a name.
 */
namespace MelnoVex
{
	public class TendonDuctVM : BaseItemVM
	{
        public TendonDuctVM(double x, double y, double diameter, int id, int ownerId) 
			: base(id, null, PresentationType.eTendonDucts)
		{
			Centre = new Point2D(x, y);
			Diameter = diameter;
			OwnerId = ownerId;
		}
		
		public int OwnerId { get; set; }

		public Point2D Centre   { get; set; }
		
		public double  Diameter { get; set; }
	}
}
