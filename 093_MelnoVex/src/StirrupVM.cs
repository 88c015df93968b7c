/*
 * Describes a stirrup set owned by a component, holding its area, a Distances value and points
 * that stay null until assigned after construction.
 */
namespace MelnoVex
{
	public class StirrupVM : BaseItemVM 
	{
		public StirrupVM(double area, double distances, int id, int ownerId, VALTETIAString name)
			: base(id, name, PresentationType.eShearReinforcement)
		{
			Points = null;
			Area = area;
			OwnerId = ownerId;
			Distances = distances;
		}

		public int OwnerId { get; set; }

		public Points2dArrayVM Points { get; set; }
		
		public double		   Distances { get; set; }

        public override VALTETIAString PresentationName => new VALTETIAStringTranslate("GUI_RSet");

        public override VALTETIAString PresentationNameWithName => PresentationName + " " + Name;
	}
	
}
