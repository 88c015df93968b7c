/*
 * Describes a reinforcement layer owned by a component, with its area given directly rather than
 * derived and its points assigned after construction.
 */
using MelnoVex.Results;

namespace MelnoVex
{
	public class ReinforcementLayerVM : BaseItemVM
	{
        public ReinforcementLayerVM(double area, int id, int ownerId, VALTETIAString name, bool shearCheck, bool torsionCheck) 
			: base(id, name, PresentationType.eReinforcementLayers)
		{
			Points  = null;
			Area    = area;
			OwnerId = ownerId;
			ShearCheck = shearCheck;
			TorsionCheck = torsionCheck;
		}

		/// <summary>
		/// Unlike ReinforcementBarVM, the owner can be set only through the constructor.
		/// </summary>
		public int OwnerId { get; private set; }

		public ELayerType LayerType { get; set; }

		public Points2dArrayVM  Points  { get; set; }

		public bool ShearCheck { get; private set; }

		public bool TorsionCheck { get; private set; }

		public override VALTETIAString PresentationName => new VALTETIAStringTranslate("GUI_RLayer");

		public override VALTETIAString PresentationNameWithName => PresentationName + " " + Name;

	}
	
}
