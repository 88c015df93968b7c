/*
 * Describes a single reinforcement bar owned by a component; its area comes from the diameter and
 * its position is set after construction.
 */
using System;
using MelnoVex.Results;

namespace MelnoVex
{
	public class ReinforcementBarVM : BaseItemVM
	{
		public ReinforcementBarVM(double diameter,int id, int ownerId, VALTETIAString name, bool shearCheck, bool torsionCheck) 
			: base(id, name, PresentationType.eReinforcementBars)
		{
			Point = null;
			Diameter = diameter;
			// Circle area π·d²/4, computed as π·d/2·d/2; for example, d = 20 gives about 314.16.
			Area    = Math.PI * diameter / 2 * diameter / 2;
			OwnerId = ownerId;
			ShearCheck = shearCheck;
			TorsionCheck = torsionCheck;
		}

		public int OwnerId { get; set; }

		public EBarType LayerType { get; set; }

		public Point2D  Point    { get; set; }

		public double   Diameter { get; set; }

		public bool ShearCheck { get; private set; }

		public bool TorsionCheck { get; private set; }

		public override VALTETIAString PresentationName => new VALTETIAStringTranslate("GUI_Bar");

		public override VALTETIAString PresentationNameWithName => PresentationName + " " + Name;
	}
	
}
