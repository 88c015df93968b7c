/*
 * Base description of a tendon at a centre point, holding its strand count, area and owner Id.
 */
using System;

namespace MelnoVex
{
	public class TendonVM : BaseItemVM
	{
        public TendonVM(double x, double y, double area, int numberOfStrands, int id, int ownerId, VALTETIAString name) 
			: base(id, name, PresentationType.eTendons)
		{
			Centre = new Point2D(x, y);
			NumberOfStrands = numberOfStrands;
			Area = area;
			OwnerId = ownerId;
		}

		/// <summary>
		/// MemberwiseClone copies each field as it is, so reference-type members are shared by the
		/// copy and the original.
		/// </summary>
		public virtual TendonVM ShallowCopy()
		{
			return (TendonVM)this.MemberwiseClone();
		}
		
		public int    OwnerId         { get; set; }

		public Point2D Centre          { get; set; }
		
		public int    NumberOfStrands { get; set; }
		
		/// <summary>
		/// Inverts the circle area: an area of 314.16 gives a diameter of about 20.
		/// </summary>
		public double Diameter        => 2 * Math.Sqrt(Area.Value / Math.PI);

		public override VALTETIAString PresentationNameWithName => PresentationName + " " + Name;
		

    }
}
